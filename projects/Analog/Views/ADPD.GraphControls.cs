/*
 * Handles the ADPD view's graph and FFT controls: reading the sample-rate and decimation registers
 * to work out normalised cut-off frequencies, and filtering key presses in the cut-off text box.
 * It also keeps the FFT sample count even, switches between overlapped, side-by-side and operation
 * graph layouts, and builds the tab-separated header rows for clipboard export. Most handlers copy
 * a control's state into shared fields or into flags on uarttransferclass, which other code reads
 * while data is streaming. Update_CutOffFreq depends on GetRegisterValue_dcfg for both register
 * reads, and the export methods only prepare datatoexport or datatoexport_FFT and set a request
 * flag.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using MetroFramework;
using MetroFramework.Forms;
using ZedGraph;
using Analog;
using Analog.Generic;
using Accord.Math;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Analog.Views
{
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {

        #region PLUGIN FUNCTIONS

        /// <summary>
        /// Recomputes NormFreq from live register values. It reads register 0x15 into dec_value and
        /// register 0x12 into sample_value, turns the decimation field into DecRate and the sample
        /// register into samp_rate, and then scales both cut-off frequencies against the resulting
        /// sampling frequency. If a read fails, the matching field keeps its previous value.
        /// </summary>
        public void Update_CutOffFreq()
        {
            // The application type is set on m2m2_class before either register read below.
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;

            byte[] ReceivedData;
            byte[] RegAddress = new byte[1];
            string s = "";

            RegAddress[0] = 0x15;       // DCFG register
            // Returns two bytes, or null when the read fails or throws. The null check below then
            // skips the parse and leaves dec_value as it was.
            ReceivedData = GetRegisterValue_dcfg(RegAddress);


            if ((ReceivedData != null) && (ReceivedData.Length > 0))
            {
                // Both branches reverse the array, so the hex string is always built from the
                // reversed byte order. For example, received {0x34, 0x12} becomes {0x12, 0x34}.
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(ReceivedData);
                else if (!BitConverter.IsLittleEndian)
                    Array.Reverse(ReceivedData);


                // Each byte becomes two lowercase hex digits. With {0x12, 0x34}, s is "1234".
                StringBuilder hex = new StringBuilder(ReceivedData.Length);
                foreach (byte b in ReceivedData)
                    hex.Append(string.Format("{0:x2}", b));


                s = hex.ToString();
                // Parses the hex text as an int, so "1234" gives 4660.
                dec_value = int.Parse(s, System.Globalization.NumberStyles.HexNumber);


            }

            RegAddress[0] = 0x12;       // fsample register
            ReceivedData = GetRegisterValue_dcfg(RegAddress);

            if ((ReceivedData != null) && (ReceivedData.Length > 0))
            {
                // The same reversal and hex parse as for the DCFG register, this time filling
                // sample_value.
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(ReceivedData);
                else if (!BitConverter.IsLittleEndian)
                    Array.Reverse(ReceivedData);
                StringBuilder hex = new StringBuilder(ReceivedData.Length);
                foreach (byte b in ReceivedData)
                    hex.Append(string.Format("{0:x2}", b));


                s = hex.ToString();
                sample_value = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            try
            {
                // Passes dec_value with the arguments 4 and 6 to m_bvc. If that call throws, index
                // 0 is used as the decimation index.
                dec_rate = m_bvc.getBitValues(dec_value, 4, 6);
            }
            catch (Exception e)
            {
                dec_rate = 0;
                Console.WriteLine("e " + e);
            }

            // Keeps the index inside decimationRate. An index past the end selects the last table
            // entry rather than throwing.
            if(dec_rate < decimationRate.Length)
            {
                DecRate = decimationRate[dec_rate];
            }
            else
            {
                DecRate = decimationRate[decimationRate.Length - 1];
            }
            
            try
            {
                // For example, sample_value 8 gives 32000 / 32 = 1000. When sample_value is 0, the
                // division throws, the catch logs the exception, and samp_rate becomes 0.
                samp_rate = 32000 / (sample_value * 4);
            }
            catch (Exception ex)
            {
                samp_rate = 0;
                Console.WriteLine("ex " + ex);
            }
            // Continuing the example with DecRate 1, SAMP_FREQUENCY = 1000 / 2 = 500.
            SAMP_FREQUENCY = samp_rate / (DecRate *2);
            // Simplifies to CutOffFreq / SAMP_FREQUENCY. With a cut-off of 50 and SAMP_FREQUENCY
            // 500, in floating-point terms, the result is 0.1. Index 0 and index 1 are computed
            // the same way.
            NormFreq[0] = (2 * CutOffFreq[0] / (SAMP_FREQUENCY * (2)));
            NormFreq[1] = (2 * CutOffFreq[1] / (SAMP_FREQUENCY * (2)));
        }
        #endregion

        #region PLUGIN HANDLER

        /// <summary>
        /// Reads a fixed two bytes from the register address given by the caller. It is used for
        /// both the DCFG and the sample-rate registers. It returns the bytes on success. A false
        /// result from ReadRegister is reported through ExceptionPrint and gives null. An exception
        /// is written to the console and also gives null, so callers must null-check the result.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            int NoOfBytes = 2;
            bool ret = false;
            
            try
            {
                byte[] ReceivedData = new byte[NoOfBytes];
                
                // ReceivedData is an out argument, so the buffer allocated above is replaced by
                // whatever ReadRegister returns.
                ret = uarttransferclass.ReadRegister(RegAddress, NoOfBytes, out ReceivedData);
                if (ret == true)
                {

                    return ReceivedData;
                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("GetRegisterValue_dcfg " + ex.ToString());
                return null;
            }
            return null;
        }
        #endregion

        #region DC CONTROL

        #region NUMBERS

        /// <summary>
        /// Filters typing in the higher cut-off box. Enter (char 13) clears ActiveControl so that
        /// focus leaves the box. Digits, backspace and '.' are let through. Every other key is
        /// marked handled, so it never reaches the text.
        /// </summary>
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                ActiveControl = null;
            }
            else
            {
                // For a single character, the regex matches only a digit 0 to 9. The "\b" string
                // is the backspace character, and char 46 is '.'. Several dots can still be typed,
                // because only the single key is checked.
                if (Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") || e.KeyChar.ToString().Contains("\b") || e.KeyChar == (char)46)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region TEXT CHANGED

        /// <summary>
        /// Any edit turns the text red and enables both apply buttons, which marks the value as
        /// changed but not yet applied.
        /// </summary>
        private void tb_HigherCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Red;
            btn_setslotmode.Enabled = true;
            btn_apply.Enabled = true;
        }

        #endregion

        #endregion

        #region FFT

        #region NUM FFT

        /// <summary>
        /// Keeps the FFT sample count even and resets the FFT buffers. An odd value is bumped up by
        /// one and written back. For example, 255 becomes 256, positiveFreq gets 128 slots, and all
        /// ten FFT lists are emptied.
        /// </summary>
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {

            PrevFFTcount = "num_FFTSamples.Value";
            SAMPLECOUNT = (int)num_FFTSamples.Value;
            if (SAMPLECOUNT % 2 == 0)
            {
                Console.WriteLine("1");
            }

            else
            {
                Console.WriteLine("2");
                SAMPLECOUNT++;
                // Writing Value raises ValueChanged again with the even number, so this handler
                // runs a second time before the outer call goes on to resize and clear.
                num_FFTSamples.Value = SAMPLECOUNT;
            }
            // Half the sample count, which is exact because SAMPLECOUNT is even at this point.
            positiveFreq = new double[SAMPLECOUNT / 2];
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

        #region AXIS TYPE CONTROL

        /// <summary>
        /// cmb_AxisType picks which axis cmb_ScaleType edits: index 0 is X and index 1 is Y.
        /// Choosing an axis loads that axis's stored scale into the scale combo. Any other index
        /// changes nothing.
        /// </summary>
        private void cmb_AxisType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_AxisType.SelectedIndex == 0)
            {
                // Setting SelectedIndex raises cmb_ScaleType_SelectedIndexChanged, which writes
                // the same value back into XAxisScale.
                cmb_ScaleType.SelectedIndex = XAxisScale;
            }
            else if (cmb_AxisType.SelectedIndex == 1)
            {
                cmb_ScaleType.SelectedIndex = YAxisScale;
            }
        }

        #endregion

        #region SCALE TYPE CONTROL

        /// <summary>
        /// Stores the chosen scale into XAxisScale or YAxisScale, depending on which axis is
        /// currently selected. This is the reverse direction of cmb_AxisType_SelectedIndexChanged.
        /// </summary>
        private void cmb_ScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_AxisType.SelectedIndex == 0)
            {
                XAxisScale = cmb_ScaleType.SelectedIndex;
            }
            else if (cmb_AxisType.SelectedIndex == 1)
            {
                YAxisScale = cmb_ScaleType.SelectedIndex;
            }
        }

        #endregion

        #endregion

        #region AUTO NULL

        /// <summary>
        /// Both flags are switched together. Checking the box clears them, so the null offset
        /// counts as not yet calculated and not manual. Unchecking sets both, marking the offset as
        /// manual and already calculated.
        /// </summary>
        private void cb_DC_Control_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_DC_Control.Checked)
            {
                ManualNullOffset = false;
                NullOffsetCalculated = false;
            }
            else
            {
                ManualNullOffset = true;
                NullOffsetCalculated = true;
            }
        }

        #endregion

        #region Copy from Graph

        #region slot_mode

        /// <summary>
        /// Starts a clipboard export of the time graph by resetting datatoexport to a single
        /// tab-separated header row. Columns appear in this order: Time, the slot A columns, then
        /// the slot B columns.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");
            // The export request flag is raised only while ADPD streaming is playing and not
            // paused. The header is rebuilt in every case.
            if (m_driverclass.is_adpd_playclicked && !m_Pause) exporttoclipboard = true;
            datatoexport = "";
            datatoexport += "Time" + "\t";


            // A mode string outside the four listed adds no columns for that slot. For example,
            // with mode A "ADPDDrv_4CH_16" and only CH1 and SUM checked, this part adds " CH1_A\t
            // SUM_A\t".
            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":

                    if (cb_ch1_A.Checked)
                    {
                        datatoexport += " CH1_A" + "\t";
                    }
                    if (cb_ch2_A.Checked)
                    {
                        datatoexport += " CH2_A" + "\t";
                    }
                    if (cb_ch3_A.Checked)
                    {
                        datatoexport += " CH3_A" + "\t";
                    }
                    if (cb_ch4_A.Checked)
                    {
                        datatoexport += " CH4_A" + "\t";
                    }
                    if (cb_Sum_A.Checked)
                    {
                        datatoexport += " SUM_A" + "\t";
                    }
                    break;
                // In the summed modes, the channel 1 checkbox alone decides whether the single
                // summed column is written.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_ch1_A.Checked)
                    {
                        datatoexport += " SUM_SLOTA" + "\t";
                    }
                    break;
            }
            // Same column rules for slot B, appended after slot A's columns in the same row.
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_ch1_B.Checked)
                    {
                        datatoexport += " CH1_B" + "\t";
                    }
                    if (cb_ch2_B.Checked)
                    {
                        datatoexport += " CH2_B" + "\t";
                    }
                    if (cb_ch3_B.Checked)
                    {
                        datatoexport += " CH3_B" + "\t";
                    }
                    if (cb_ch4_B.Checked)
                    {
                        datatoexport += " CH4_B" + "\t";
                    }
                    if (cb_Sum_B.Checked)
                    {
                        datatoexport += " SUM_B" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_ch1_B.Checked)
                    {
                        datatoexport += " SUM_SLOTB" + "\t";
                    }
                    break;

            }
            // Ends the header row, so any data rows start on the next line.
            datatoexport += Environment.NewLine;
        }
        #endregion

        #region double_slot_mode
        /// <summary>
        /// Clipboard header for the second graph pane. In operation mode it raises export_Clip_Opr
        /// and writes one "A Operation B" column after Time. Otherwise it raises exporttoclipboard
        /// and writes the same per-slot columns as zedGraph_ADPD_ContextMenuExportToClipboard.
        /// Unlike that method, the flag here is set without checking play or pause state.
        /// </summary>
        private void zedGraph_double_slot_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");
            datatoexport = "";
            if (OprSelect)
            {
                export_Clip_Opr = true;
                datatoexport += "Time" + "\t" + " A Operation B" + "\t";
                datatoexport += Environment.NewLine;

            }
            else
            {

                exporttoclipboard = true;
                datatoexport += "Time" + "\t";
                // Same mode-to-column rules as the single-slot header: in 4CH modes there is one
                // column per checked channel plus SUM, and in SUM modes one column gated by the
                // channel 1 checkbox.
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        if (cb_ch1_A.Checked)
                        {
                            datatoexport += " CH1_A" + "\t";
                        }
                        if (cb_ch2_A.Checked)
                        {
                            datatoexport += " CH2_A" + "\t";
                        }
                        if (cb_ch3_A.Checked)
                        {
                            datatoexport += " CH3_A" + "\t";
                        }
                        if (cb_ch4_A.Checked)
                        {
                            datatoexport += " CH4_A" + "\t";
                        }
                        if (cb_Sum_A.Checked)
                        {
                            datatoexport += " SUM_A" + "\t";
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        if (cb_ch1_A.Checked)
                        {
                            datatoexport += " SUM_SLOTA" + "\t";
                        }
                        break;
                }
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        if (cb_ch1_B.Checked)
                        {
                            datatoexport += " CH1_B" + "\t";
                        }
                        if (cb_ch2_B.Checked)
                        {
                            datatoexport += " CH2_B" + "\t";
                        }
                        if (cb_ch3_B.Checked)
                        {
                            datatoexport += " CH3_B" + "\t";
                        }
                        if (cb_ch4_B.Checked)
                        {
                            datatoexport += " CH4_B" + "\t";
                        }
                        if (cb_Sum_B.Checked)
                        {
                            datatoexport += " SUM_B" + "\t";
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        if (cb_ch1_B.Checked)
                        {
                            datatoexport += " SUM_SLOTB" + "\t";
                        }
                        break;
                }
                datatoexport += Environment.NewLine;
            }

        }
        #endregion

        #region FFT_SlotA
        /// <summary>
        /// Builds the FFT export header in datatoexport_FFT. Each checked FFT channel adds a pair
        /// of columns: a Frequency(...) column followed by that channel's column. The header covers
        /// both slots even though this is the slot A graph. The request flag is set only while
        /// playing and not paused.
        /// </summary>
        private void zedGraphControl_FFT_SlotA_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");
            if (m_driverclass.is_adpd_playclicked && !m_Pause) exporttoclipboard_FFT = true;
            datatoexport_FFT = "";

            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":

                    // These use the cb_fr* FFT checkboxes, not the time-graph channel checkboxes,
                    // so the two exports can select different channels.
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_A)" + "\t" + " CH1_A" + "\t";
                    }
                    if (cb_fr2slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_A)" + "\t" + " CH2_A" + "\t";
                    }
                    if (cb_fr3slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_A)" + "\t" + " CH3_A" + "\t";
                    }
                    if (cb_fr4slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_A)" + "\t" + " CH4_A" + "\t";
                    }
                    if (cb_frslotA_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_A)" + "\t" + " SUM_A" + "\t";
                    }
                    break;
                // In the summed modes, cb_fr1slotA alone controls the one SUM_SLOTA pair.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTA)" + "\t" + " SUM_SLOTA" + "\t";
                    }
                    break;
            }
            // Slot B pairs follow the slot A pairs on the same row. For example, a 4CH slot B with
            // only cb_fr2slotB checked adds "Frequency(CH2_B)\t CH2_B\t".
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_B)" + "\t" + " CH1_B" + "\t";
                    }
                    if (cb_fr2slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_B)" + "\t" + " CH2_B" + "\t";
                    }
                    if (cb_fr3slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_B)" + "\t" + " CH3_B" + "\t";
                    }
                    if (cb_fr4slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_B)" + "\t" + " CH4_B" + "\t";
                    }
                    if (cb_frslotB_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_B)" + "\t" + " SUM_B" + "\t";
                    }
                    break;

                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTB)" + "\t" + " SUM_SLOTB" + "\t";
                    }
                    break;
            }
            datatoexport_FFT += Environment.NewLine;
        }

        #endregion

        #region FFT_SlotB
        /// <summary>
        /// Produces exactly the same header as the slot A FFT export, covering both slots, and sets
        /// the same exporttoclipboard_FFT flag under the same play and pause condition.
        /// </summary>
        private void zedGraphControl_FFT_SlotB_ContextMenuExportToClipboard()
        {
            System.Console.WriteLine("Export to clipboard");



            if (m_driverclass.is_adpd_playclicked && !m_Pause) exporttoclipboard_FFT = true;
            datatoexport_FFT = "";


            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":

                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_A)" + "\t" + " CH1_A" + "\t";
                    }
                    if (cb_fr2slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_A)" + "\t" + " CH2_A" + "\t";
                    }
                    if (cb_fr3slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_A)" + "\t" + " CH3_A" + "\t";
                    }
                    if (cb_fr4slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_A)" + "\t" + " CH4_A" + "\t";
                    }
                    if (cb_frslotA_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_A)" + "\t" + " SUM_A" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTA)" + "\t" + " SUM_SLOTA" + "\t";
                    }
                    break;
            }
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_B)" + "\t" + " CH1_B" + "\t";
                    }
                    if (cb_fr2slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_B)" + "\t" + " CH2_B" + "\t";
                    }
                    if (cb_fr3slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_B)" + "\t" + " CH3_B" + "\t";
                    }
                    if (cb_fr4slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_B)" + "\t" + " CH4_B" + "\t";
                    }
                    if (cb_frslotB_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_B)" + "\t" + " SUM_B" + "\t";
                    }
                    break;

                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTB)" + "\t" + " SUM_SLOTB" + "\t";
                    }
                    break;
            }
            datatoexport_FFT += Environment.NewLine;
        }


        #endregion
        #endregion

        #region Thickness

        /// <summary>
        /// Applies the chosen line width to all eleven data curves, but only while ADPD streaming
        /// is playing. Index 0, 1 and 2 map to 1, 2 and 3 pixels. Any other index leaves the widths
        /// unchanged.
        /// </summary>
        private void cmb_thickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_driverclass.is_adpd_playclicked)
            {
                // If setting any width throws, the exception is logged. Curves later in the list
                // then keep their old width, while earlier ones have already changed.
                try
                {
                    if (cmb_thickness.SelectedIndex == 0)
                    {
                        x1Line.Line.Width = 1.0f;
                        x2Line.Line.Width = 1.0f;
                        y1Line.Line.Width = 1.0f;
                        y2Line.Line.Width = 1.0f;
                        x3Line.Line.Width = 1.0f;
                        x4Line.Line.Width = 1.0f;
                        y3Line.Line.Width = 1.0f;
                        y4Line.Line.Width = 1.0f;
                        SumLine_A.Line.Width = 1.0f;
                        SumLine_B.Line.Width = 1.0f;
                        OprLine.Line.Width = 1.0f;
                    }

                    if (cmb_thickness.SelectedIndex == 1)
                    {
                        x1Line.Line.Width = 2.0f;
                        x2Line.Line.Width = 2.0f;
                        y1Line.Line.Width = 2.0f;
                        y2Line.Line.Width = 2.0f;
                        x3Line.Line.Width = 2.0f;
                        x4Line.Line.Width = 2.0f;
                        y3Line.Line.Width = 2.0f;
                        y4Line.Line.Width = 2.0f;
                        SumLine_A.Line.Width = 2.0f;
                        SumLine_B.Line.Width = 2.0f;
                        OprLine.Line.Width = 2.0f;

                    }
                    if (cmb_thickness.SelectedIndex == 2)
                    {
                        x1Line.Line.Width = 3.0f;
                        x2Line.Line.Width = 3.0f;
                        y1Line.Line.Width = 3.0f;
                        y2Line.Line.Width = 3.0f;
                        x3Line.Line.Width = 3.0f;
                        x4Line.Line.Width = 3.0f;
                        y3Line.Line.Width = 3.0f;
                        y4Line.Line.Width = 3.0f;
                        SumLine_A.Line.Width = 3.0f;
                        SumLine_B.Line.Width = 3.0f;
                        OprLine.Line.Width = 3.0f;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("ex = " + ex);
                }
            }
        }

        #endregion

        #region OVERLAPPING

        #region COMBO BOX

        /// <summary>
        /// Switches the time-graph layout by comparing the combo's text, so the item strings must
        /// match exactly. Each mode sets OprSelect, is_Math and is_overlap_enabled together, and
        /// GraphRedraw then repaints. Any other text changes nothing except the redraw.
        /// </summary>
        private void cmbOverlapOpr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOverlapOpr.Text == "Overlap")
            {
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = true;
                // Overlap collapses the second column of tlp_graph_slot to 0 percent, hiding the
                // second pane. Both slots share DataXYPane, with the primary Y axis hidden and Y
                // axes 1 and 2 shown.
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 0;
                DataXYPane.Title.Text = "Slots A/B vs Time";
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                
                 

            }
            else if (cmbOverlapOpr.Text == "No Overlap")
            {
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = false;
                // No Overlap splits the layout at 50 percent, giving slot A and slot B their own
                // pane. Only the primary Y axis is shown on the first pane.
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                DataXYPane.Title.Text = "Slot A vs Time";
                DataXYPane_Double_Slot.Title.Text = "Slot B vs Time";
                DataXYPane.YAxis.IsVisible = true;
                DataXYPane.YAxisList[1].IsVisible = false;
                DataXYPane.YAxisList[2].IsVisible = false;
                
            }
            else if (cmbOverlapOpr.Text == "Operation")
            {
                // Operation keeps the overlapped axes on the first pane and uses the second pane,
                // titled with m_Operation.OprEqn, for the combined result. It also switches
                // uarttransferclass into math mode.
                OprSelect = true;
                uarttransferclass.is_Math = true;
                is_overlap_enabled = true;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                DataXYPane.Title.Text = "Slot A/B vs Time";
                DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                

            }
            // Repaints after the flags and axis visibility have changed, so the new layout shows
            // right away.
            GraphRedraw();
            
        }
        #endregion

        #endregion



        #region TEXT CHANGED

        private void tb_LowerCutOffFreq_Leave(object sender, EventArgs e)
        {

        }

        private void tb_HigherCutOffFreq_Leave(object sender, EventArgs e)
        {

        }
        #endregion

        #region CHECKED BOX
        /// <summary>
        /// Each channel checkbox handler mirrors its Checked state into the matching is_*_checked
        /// flag on uarttransferclass, then refreshes the statistics display through
        /// Stats.UI_Update. The other nine handlers below follow the same pattern for their own
        /// channel.
        /// </summary>
        private void cb_ch1_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_A.Checked)
            {
                uarttransferclass.is_ch1_Achecked = true;
            }
            else
                uarttransferclass.is_ch1_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch2_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_A.Checked)
            {
                uarttransferclass.is_ch2_Achecked = true;
            }
            else
                uarttransferclass.is_ch2_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch3_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch3_A.Checked)
            {
                uarttransferclass.is_ch3_Achecked = true;
            }
            else
                uarttransferclass.is_ch3_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch4_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch4_A.Checked)
            {
                uarttransferclass.is_ch4_Achecked = true;
            }
            else
                uarttransferclass.is_ch4_Achecked = false;
            Stats.UI_Update();
        }

        /// <summary>
        /// SUM checkbox for slot A, which drives is_chSum_Achecked.
        /// </summary>
        private void cb_Sum_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Sum_A.Checked)
            {
                uarttransferclass.is_chSum_Achecked = true;
            }

            else
                uarttransferclass.is_chSum_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch1_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_B.Checked)
            {
                uarttransferclass.is_ch1_Bchecked = true;
            }
            else
                uarttransferclass.is_ch1_Bchecked = false;
            Stats.UI_Update();
        }
        private void cb_ch2_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_B.Checked)
            {
                uarttransferclass.is_ch2_Bchecked = true;
            }
            else
                uarttransferclass.is_ch2_Bchecked = false;
            Stats.UI_Update();
        }

        private void cb_ch3_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch3_B.Checked)
            {
                uarttransferclass.is_ch3_Bchecked = true;
            }
            else
                uarttransferclass.is_ch3_Bchecked = false;
            Stats.UI_Update();
        }

        private void cb_ch4_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch4_B.Checked)
            {
                uarttransferclass.is_ch4_Bchecked = true;
            }
            else
                uarttransferclass.is_ch4_Bchecked = false;
            Stats.UI_Update();
        }

        /// <summary>
        /// SUM checkbox for slot B, which drives is_chSum_Bchecked.
        /// </summary>
        private void cb_Sum_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Sum_B.Checked)
            {
                uarttransferclass.is_chSum_Bchecked = true;
            }


            else
                uarttransferclass.is_chSum_Bchecked = false;
            Stats.UI_Update();
        }
       
        #endregion

      

        #region FORM CLOSED

        /// <summary>
        /// Only logs that the form closed. No state is released here.
        /// </summary>
        private void ADPD_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.Console.WriteLine("Form Closed Event");
        }
        #endregion


        #region LEAVE FFTSAMPLES

        /// <summary>
        /// Runs when focus leaves the FFT sample box and applies the same even rounding as the
        /// ValueChanged handler. For example, 1023 becomes 1024, and positiveFreq is resized to
        /// 512. Unlike the ValueChanged handler, it does not clear the FFT lists.
        /// </summary>
        private void num_FFTSamples_Leave(object sender, EventArgs e)
        {
            PrevFFTcount = "num_FFTSamples.Value";
            
            SAMPLECOUNT = (int)num_FFTSamples.Value;
            if (SAMPLECOUNT % 2 == 0)
            {
                Console.WriteLine("1");
                // For an even count, Value and Text are written back anyway, so the box shows the
                // committed number.
                num_FFTSamples.Value = SAMPLECOUNT;
                num_FFTSamples.Text = SAMPLECOUNT.ToString();
                
            }

            else
            {
                Console.WriteLine("2");
                SAMPLECOUNT++;
                // Writing an odd-corrected Value raises ValueChanged, which also clears the FFT
                // lists.
                num_FFTSamples.Value = SAMPLECOUNT;
            }
            positiveFreq = new double[SAMPLECOUNT / 2];
        }

        #endregion

        private void cb_debug_CheckedChanged(object sender, EventArgs e)
        {


        }
    }
}
