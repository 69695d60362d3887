/*
 * Builds one tab-separated text record of statistics for two slots, A then B, followed by a math
 * block, and appends it to a string the caller owns. The single method reads the slot modes and
 * the per-channel check flags from uarttransferclass. For each checked column it reads the mean,
 * offset, sd and snr rows of the dgStat grid, always in that order, four fields per block. A field
 * with no data gets the placeholder NNN, so a column keeps its place whether or not its channel is
 * checked. The off and SUM cases write 40 fields per slot, and the four-channel case writes 32
 * fields plus an 8-field sum block when the mode is not Coolidge. The math block adds eight more
 * fields, and the last of them carries no trailing tab.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using Analog.NetworkTransferClass;
using ZedGraph;

using MathNet.Filtering;
using DotNETRoutines;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        /// <summary>
        /// Because rawData is passed by ref, each += replaces the caller's string with a longer
        /// one, so the caller holds every field appended so far, even if a later step throws.
        /// Nothing is cleared first, so whatever rawData already held stays as the record's prefix.
        /// Every field uses alignment 5, which left-pads to at least five characters: NNN becomes
        /// two spaces then NNN, while a value such as 1234.567 is written in full with no
        /// truncation. Columns are therefore delimited by the tabs and not by width.
        /// </summary>
        public void saverawdata_Efuse(ref string rawData)
        {
            #region transfer data
            //send the last ch1A status
            switch (uarttransferclass.current_modeA)
            {
                // An off slot writes 40 placeholders and no cell is read, so flags and grid
                // contents don't matter here. A mode string that matches no case writes nothing
                // for this slot, which shifts every later field.
                case "ADPDDrv_SLOT_OFF":
                    {
                        // Forty placeholders in one call, each followed by a tab.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}\t",
                                                 "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN"
                        );
                        // Slot A is complete here at 40 placeholder fields. Slot B is handled by
                        // the next switch whatever slot A wrote.
                        break;
                    }
                // Both sample widths share one layout, and only the ch1A and ch1A calibrated
                // columns of the grid are read.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        // The 36-field format puts the ch1A statistics in its last four places,
                        // indices 32 to 35 of the slot. In the four-channel layout those are the
                        // positions of the raw sum block, and the 32 placeholders before them
                        // stand where that layout puts the four channels' raw and calibrated
                        // blocks.
                        if (uarttransferclass.is_ch1_Achecked)
                        {
                            // Value.ToString() runs with no null check, so a checked channel needs
                            // all four of its statistic cells filled. A null cell throws
                            // NullReferenceException and leaves the caller's string partly built.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t",
                                                 "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", dgStat.Rows[row_mean].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1A].Value.ToString()
                            );
                        }
                        else
                        {
                            // When the channel is unchecked, the same 36 positions all get NNN, so
                            // the field count does not depend on the flag.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t",
                                                 "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN"
                            );
                        }
                        // The calibrated flag is tested on its own, apart from is_ch1_Achecked, so
                        // either block can hold real values while the other holds placeholders.
                        // These four fields land on indices 36 to 39, where the four-channel
                        // layout keeps the calibrated sum, and bring this slot to 40 fields.
                        if (uarttransferclass.is_ch1_Achecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1A_calibrated].Value.ToString()
                                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                                );
                        // Slot A ends here at 36 plus 4 fields.
                        break;
                    }
                // Both sample widths share one layout. Each channel gets a raw block followed by
                // its calibrated block, channels 1 to 4 in order, and each block is four fields of
                // mean, offset, sd and snr.
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        // Channel 1 nests its calibrated test inside both branches, while channels
                        // 2 to 4 test their two flags one after the other. Both shapes write raw
                        // and then calibrated, so the field order is the same.
                        if (uarttransferclass.is_ch1_Achecked)
                        {
                            // Raw channel 1 fills fields 0 to 3 of the slot.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                 dgStat.Rows[row_mean].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1A].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1A].Value.ToString()
                            );
                            // Calibrated channel 1 fills fields 4 to 7. The else branch below
                            // repeats this same test, so calibrated values appear whether or not
                            // the raw column is checked.
                            if (uarttransferclass.is_ch1_Achecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1A_calibrated].Value.ToString()
                                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                                    );
                            
                        }
                        else
                        {
                            // With the raw column unchecked, fields 0 to 3 get placeholders so
                            // that the calibrated block still lands on fields 4 to 7.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                                "NNN", "NNN", "NNN", "NNN"
                                                        );
                            // This is the same calibrated test as in the checked branch, so fields
                            // 4 to 7 depend only on is_ch1_Achecked_calibrated.
                            if (uarttransferclass.is_ch1_Achecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1A_calibrated].Value.ToString()
                                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                                    );
                        }

                        // Raw channel 2 fills fields 8 to 11. Like every channel here, it reads
                        // the grid only when its own flag is set.
                        if (uarttransferclass.is_ch2_Achecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch2A].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch2A].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch2A].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch2A].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );
                        // Calibrated channel 2 fills fields 12 to 15.
                        if (uarttransferclass.is_ch2_Achecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch2A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch2A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch2A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch2A_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // Raw channel 3 fills fields 16 to 19.
                        if (uarttransferclass.is_ch3_Achecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch3A].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch3A].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch3A].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch3A].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );
                        // Calibrated channel 3 fills fields 20 to 23.
                        if (uarttransferclass.is_ch3_Achecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch3A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch3A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch3A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch3A_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // Raw channel 4 fills fields 24 to 27.
                        if (uarttransferclass.is_ch4_Achecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch4A].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch4A].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch4A].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch4A].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );
                        // Calibrated channel 4 fills fields 28 to 31, which ends the per-channel
                        // part at 32 fields.
                        if (uarttransferclass.is_ch4_Achecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch4A_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch4A_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch4A_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch4A_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // The 8-field sum block is appended only when the mode string differs from
                        // Coolidge. With it the slot reaches 32 + 8 = 40 fields, matching the off
                        // and SUM layouts. Without it the slot holds 32 fields, and every later
                        // field in the record sits eight places earlier.
                        if (uarttransferclass.current_modeA != "Coolidge")
                        {
                            // Raw sum statistics take fields 32 to 35, the same positions the SUM
                            // modes give to ch1A.
                            if (uarttransferclass.is_chSum_Achecked)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                         dgStat.Rows[row_mean].Cells[col_sumA].Value.ToString(), dgStat.Rows[row_offset].Cells[col_sumA].Value.ToString(), dgStat.Rows[row_sd].Cells[col_sumA].Value.ToString(), dgStat.Rows[row_snr].Cells[col_sumA].Value.ToString()
                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                    );
                            // Calibrated sum statistics take fields 36 to 39, which closes slot A.
                            if (uarttransferclass.is_chSum_Achecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_sumA_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_sumA_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_sumA_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_sumA_calibrated].Value.ToString()
                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                    );
                        }
                        // The four-channel slot A ends here, with the sum block included when it
                        // was written.
                        break;
                    }
            }

            //send the last ch1B status
            switch (uarttransferclass.current_modeB)
            {
                // Slot B starts right after slot A's last tab. When slot A wrote 40 fields, slot
                // B's fields are record fields 40 to 79.
                case "ADPDDrv_SLOT_OFF":
                    {
                        // 40 placeholders, the same as an off slot A.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}\t",
                                                 "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN"
                        );
                        break;
                    }
                // This case mirrors slot A's SUM case but reads the B columns: 32 placeholders,
                // then ch1B raw, then ch1B calibrated.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        // Checked or not, this step writes 36 fields, so the calibrated block
                        // below always lands on slot indices 36 to 39.
                        if (uarttransferclass.is_ch1_Bchecked)
                        {
                            // ch1B's four statistics fill indices 32 to 35. As in slot A, each
                            // cell must hold a value, or ToString throws.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t",
                                                     "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", dgStat.Rows[row_mean].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1B].Value.ToString()
                                );
                        }
                        else
                        {
                            // With the channel unchecked, all 36 positions get NNN.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t",
                                                    "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN", "NNN"
                            );
                        }
                        // The calibrated flag is independent of is_ch1_Bchecked and completes the
                        // 40-field slot.
                        if (uarttransferclass.is_ch1_Bchecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1B_calibrated].Value.ToString()
                                                    );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                                    );
                        // Slot B ends here at 40 fields for the SUM modes.
                        break;
                    }
                // Both sample widths share one layout here too: four channels, raw then
                // calibrated, then the sum block.
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        // As in slot A, the calibrated test is repeated in both branches, so the
                        // flags for raw and calibrated channel 1 act independently.
                        if (uarttransferclass.is_ch1_Bchecked)
                        {
                            // Raw ch1B fills slot B fields 0 to 3.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                    dgStat.Rows[row_mean].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1B].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1B].Value.ToString()
                            );
                            // Calibrated ch1B fills fields 4 to 7.
                            if (uarttransferclass.is_ch1_Bchecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1B_calibrated].Value.ToString()
                                                        );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                                        );
                            
                        }
                        else
                        {
                            // Placeholders keep fields 0 to 3 occupied when raw ch1B is unchecked.
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                             "NNN", "NNN", "NNN", "NNN"
                                                        );
                            // This is the same calibrated test as the checked branch, for fields 4
                            // to 7.
                            if (uarttransferclass.is_ch1_Bchecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch1B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch1B_calibrated].Value.ToString()
                                                        );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                                "NNN", "NNN", "NNN", "NNN"
                                                        );
                        }

                        // Raw ch2B fills fields 8 to 11.
                        if (uarttransferclass.is_ch2_Bchecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch2B].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch2B].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch2B].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch2B].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // Calibrated ch2B fills fields 12 to 15.
                        if (uarttransferclass.is_ch2_Bchecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch2B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch2B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch2B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch2B_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // Raw ch3B fills fields 16 to 19.
                        if (uarttransferclass.is_ch3_Bchecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch3B].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch3B].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch3B].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch3B].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                    "NNN", "NNN", "NNN", "NNN"
                                );
                        // Calibrated ch3B fills fields 20 to 23.
                        if (uarttransferclass.is_ch3_Bchecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch3B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch3B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch3B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch3B_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // Raw ch4B fills fields 24 to 27.
                        if (uarttransferclass.is_ch4_Bchecked)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                     dgStat.Rows[row_mean].Cells[col_ch4B].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch4B].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch4B].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch4B].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );
                        // Calibrated ch4B fills fields 28 to 31.
                        if (uarttransferclass.is_ch4_Bchecked_calibrated)
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        dgStat.Rows[row_mean].Cells[col_ch4B_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_ch4B_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_ch4B_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_ch4B_calibrated].Value.ToString()
                                );
                        else
                            rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                        "NNN", "NNN", "NNN", "NNN"
                                );

                        // As for slot A, the eight sum fields depend on the mode string differing
                        // from Coolidge. Without them the math block follows eight fields earlier.
                        if (uarttransferclass.current_modeB != "Coolidge")
                        {
                            // Raw sum B fills fields 32 to 35.
                            if (uarttransferclass.is_chSum_Bchecked)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                         dgStat.Rows[row_mean].Cells[col_sumB].Value.ToString(), dgStat.Rows[row_offset].Cells[col_sumB].Value.ToString(), dgStat.Rows[row_sd].Cells[col_sumB].Value.ToString(), dgStat.Rows[row_snr].Cells[col_sumB].Value.ToString()
                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                    );
                            // Calibrated sum B fills fields 36 to 39.
                            if (uarttransferclass.is_chSum_Bchecked_calibrated)
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            dgStat.Rows[row_mean].Cells[col_sumB_calibrated].Value.ToString(), dgStat.Rows[row_offset].Cells[col_sumB_calibrated].Value.ToString(), dgStat.Rows[row_sd].Cells[col_sumB_calibrated].Value.ToString(), dgStat.Rows[row_snr].Cells[col_sumB_calibrated].Value.ToString()
                                    );
                            else
                                rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                                            "NNN", "NNN", "NNN", "NNN"
                                    );
                        }
                        // Slot B is complete; only the math block remains.
                        break;
                    }
            }
            #endregion

            #region Math send

            {
                // Both branches add exactly eight fields, four raw and four calibrated. When both
                // slots wrote 40 fields, the record ends with 88 fields, indices 0 to 87.
                if (uarttransferclass.is_Math)
                {
                    #region Raw data
                    // Only the mean cell of col_Opr is tested for null. The offset, sd and snr
                    // cells are read on the expectation that they are filled whenever the mean is.
                    // Either an empty mean cell or a cleared is_MathRawdata flag leads to
                    // placeholders.
                    if (dgStat.Rows[row_mean].Cells[col_Opr].Value != null && uarttransferclass.is_MathRawdata)
                    {
                        // Each of these four fields ends with a tab because the calibrated block
                        // follows on the same line.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                             dgStat.Rows[row_mean].Cells[col_Opr].Value.ToString(),
                                             dgStat.Rows[row_offset].Cells[col_Opr].Value.ToString(),
                                             dgStat.Rows[row_sd].Cells[col_Opr].Value.ToString(),
                                             dgStat.Rows[row_snr].Cells[col_Opr].Value.ToString()
                                   );
                    }
                    else
                    {
                        // Placeholders keep the raw math block at four fields, so the calibrated
                        // block's position does not change.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t",
                                            "NNN", "NNN", "NNN", "NNN"
                                );
                    }
                    #endregion
                    #region Calibrated
                    // The same rule applies to the calibrated column: only its mean cell is
                    // null-checked, together with is_MathCalibrated.
                    if (dgStat.Rows[row_mean].Cells[col_Opr_calibrated].Value != null && uarttransferclass.is_MathCalibrated)
                    {
                        // This format has no tab after the fourth field. It is the record's last
                        // field, so the string ends with the snr value rather than a separator.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}",
                                             dgStat.Rows[row_mean].Cells[col_Opr_calibrated].Value.ToString(),
                                             dgStat.Rows[row_offset].Cells[col_Opr_calibrated].Value.ToString(),
                                             dgStat.Rows[row_sd].Cells[col_Opr_calibrated].Value.ToString(),
                                             dgStat.Rows[row_snr].Cells[col_Opr_calibrated].Value.ToString()
                                   );
                    }
                    else
                    {
                        // Like the filled branch, the placeholder version omits the final tab, so
                        // the end of the record looks the same in both cases.
                        rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}",
                                            "NNN", "NNN", "NNN", "NNN"
                                );
                    }
                    #endregion
                }
                else
                {
                    // With math off, eight placeholders in one call match the field count of the
                    // math-on case. Again there is no tab after the last one, so every record ends
                    // the same way.
                    rawData += string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}",
                                            "NNN", "NNN", "NNN", "NNN",
                                            "NNN", "NNN", "NNN", "NNN"
                                );
                }
            }
            #endregion
        }
    }
}
