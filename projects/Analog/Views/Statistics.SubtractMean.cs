/*
 * Handles the "subtract mean" menu action on the statistics form by shifting each displayed
 * channel's stored offset so that the channel's current mean is removed. While playback is active,
 * it reads each channel's value from the mean row of dgStat and subtracts it from the matching
 * offset field in uarttransferclass. It writes the result back to that field and to the offset row
 * of the grid. Which channels are touched depends on the slot A and B mode strings, their sample
 * sizes and the math flag. Afterwards SubtractMeanMultiOffset is called, and the mean/SD
 * statistics may be recomputed.
 */
using System;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;
using MetroFramework;
using Analog.DriverClasses;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        #region OriginalImplementation
        /// <summary>
        /// Click handler for the subtract-mean menu item. Each adjusted channel follows the same
        /// rule: new offset = old offset − displayed mean. For example, an offset of 10 with a
        /// displayed mean of 25 gives -15, shown as "-15.00". The per-channel blocks run in a fixed
        /// order (slot A, then slot B, then the math channel), and each block reads only its own
        /// mean cell and offset field.
        /// </summary>
        private void subtractMeanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Offsets change only while live play is running or a log file is being played
                // back. Otherwise the body is skipped and only the focus change at the end runs.
                if (m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress)
                {
                    // Called before any offset field is read, so every subtraction below starts
                    // from whatever values it leaves in uarttransferclass.
                    UpdateOffsetValue();
                    // One scratch variable is shared by every channel block, and each block
                    // overwrites it before reading it, so no value carries over between channels.
                    double sAmean_Offset = 0;
                    // Contains is an ordinal, case-sensitive substring test, so a mode string
                    // holding both "4CH" and "Coolidge" would run both blocks. A null mode string
                    // throws and lands in the catch below.
                    if (uarttransferclass.current_modeA.Contains("4CH"))
                    {
                        if (dgStat.Rows[row_mean].Cells[col_ch1A].Value != null)
                        {
                            // The old offset minus the mean gives the offset that centres this
                            // channel on zero. For example, chA1offset 100 and mean 130.5 give
                            // -30.5.
                            sAmean_Offset = uarttransferclass.chA1offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch1A].Value));
                            // Only results strictly inside ±2^32 are applied. A result at or
                            // beyond that bound, or NaN (which fails both comparisons), is dropped
                            // silently, leaving both the grid cell and the field unchanged.
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                // The grid shows the offset rounded to two decimals in the current
                                // culture, while the field below keeps full double precision.
                                dgStat.Rows[row_offset].Cells[col_ch1A].Value = (sAmean_Offset).ToString("F2");
                                // The shared field is written only after the grid cell, and only
                                // for in-range results, so the two stay in step for this channel.
                                uarttransferclass.chA1offset = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[col_ch2A].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chA2offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch2A].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch2A].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chA2offset = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[col_ch3A].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chA3offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch3A].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch3A].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chA3offset = sAmean_Offset;
                            }
                        }
                        // The fourth channel of slot A follows the same pattern with col_ch4A and
                        // chA4offset.
                        if (dgStat.Rows[row_mean].Cells[col_ch4A].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chA4offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch4A].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch4A].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chA4offset = sAmean_Offset;
                            }
                        }
                    }
                    // In Coolidge mode, slot A uses fixed grid columns 1 to 6, paired in order
                    // with the d1, s1, l1, d2, s2 and l2 offsets of slot A.
                    if (uarttransferclass.current_modeA.Contains("Coolidge"))
                    {
                        // Column 1 maps to d1OffsetA. Moving these columns in the grid would
                        // require changing the hard-coded indices here.
                        if (dgStat.Rows[row_mean].Cells[1].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.d1OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[1].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[1].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.d1OffsetA = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[2].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.s1OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[2].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[2].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.s1OffsetA = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[3].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.l1OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[3].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[3].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.l1OffsetA = sAmean_Offset;
                            }
                        }

                        // Columns 4 to 6 repeat the pattern for the second group: d2OffsetA,
                        // s2OffsetA and l2OffsetA.
                        if (dgStat.Rows[row_mean].Cells[4].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.d2OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[4].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[4].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.d2OffsetA = sAmean_Offset;
                            }
                        }

                        if (dgStat.Rows[row_mean].Cells[5].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.s2OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[5].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[5].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.s2OffsetA = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[6].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.l2OffsetA - Convert.ToDouble((dgStat.Rows[row_mean].Cells[6].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[6].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.l2OffsetA = sAmean_Offset;
                            }
                        }
                    }
                    // Sample size 1 adjusts the first channel column when the mode contains "SUM",
                    // and sample size 4 adjusts the sum column. Any other size skips this part.
                    if (uarttransferclass.samplesize_A == 1)
                    {
                        // If the mode string also contains "4CH", chA1offset was already changed
                        // above, and the same mean cell is subtracted from it again here.
                        if (uarttransferclass.current_modeA.Contains("SUM"))
                        {
                            if (dgStat.Rows[row_mean].Cells[col_ch1A].Value != null)
                            {
                                sAmean_Offset = uarttransferclass.chA1offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch1A].Value));
                                if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                                {
                                    dgStat.Rows[row_offset].Cells[col_ch1A].Value = (sAmean_Offset).ToString("F2");
                                    uarttransferclass.chA1offset = sAmean_Offset;
                                }
                            }
                        }
                    }
                    else if (uarttransferclass.samplesize_A == 4)
                    {
                        // With sample size 4, the sum column and sumAoffset are adjusted whatever
                        // the mode string says.
                        if (dgStat.Rows[row_mean].Cells[col_sumA].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.sumAoffset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_sumA].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_sumA].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.sumAoffset = sAmean_Offset;
                            }
                        }
                    }

                    // Slot B repeats the slot A logic using the B mode string, the col_*B columns
                    // and the chB*offset fields.
                    if (uarttransferclass.current_modeB.Contains("4CH"))
                    {
                        if (dgStat.Rows[row_mean].Cells[col_ch1B].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chB1offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch1B].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch1B].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chB1offset = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[col_ch2B].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chB2offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch2B].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch2B].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chB2offset = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[col_ch3B].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chB3offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch3B].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch3B].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chB3offset = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[col_ch4B].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.chB4offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch4B].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_ch4B].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.chB4offset = sAmean_Offset;
                            }
                        }
                    }
                    // In Coolidge mode, slot B uses fixed columns 7 to 12, in the same d1, s1, l1,
                    // d2, s2, l2 order as slot A's columns 1 to 6.
                    if (uarttransferclass.current_modeB.Contains("Coolidge"))
                    {
                        if (dgStat.Rows[row_mean].Cells[7].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.d1OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[7].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[7].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.d1OffsetB = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[8].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.s1OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[8].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[8].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.s1OffsetB = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[9].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.l1OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[9].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[9].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.l1OffsetB = sAmean_Offset;
                            }
                        }
                        // Columns 10 to 12 carry slot B's second group: d2OffsetB, s2OffsetB and
                        // l2OffsetB.
                        if (dgStat.Rows[row_mean].Cells[10].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.d2OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[10].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[10].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.d2OffsetB = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[11].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.s2OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[11].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[11].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.s2OffsetB = sAmean_Offset;
                            }
                        }
                        if (dgStat.Rows[row_mean].Cells[12].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.l2OffsetB - Convert.ToDouble((dgStat.Rows[row_mean].Cells[12].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[12].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.l2OffsetB = sAmean_Offset;
                            }
                        }
                    }
                    // The slot B sample-size branch mirrors slot A's: size 1 with "SUM" touches
                    // col_ch1B, size 4 touches col_sumB, and other sizes skip it.
                    if (uarttransferclass.samplesize_B == 1)
                    {
                        if (uarttransferclass.current_modeB.Contains("SUM"))
                        {
                            if (dgStat.Rows[row_mean].Cells[col_ch1B].Value != null)
                            {
                                // As with slot A, a mode containing both "4CH" and "SUM" subtracts
                                // this mean from chB1offset twice.
                                sAmean_Offset = uarttransferclass.chB1offset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_ch1B].Value));
                                if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                                {
                                    dgStat.Rows[row_offset].Cells[col_ch1B].Value = (sAmean_Offset).ToString("F2");
                                    uarttransferclass.chB1offset = sAmean_Offset;
                                }
                            }
                        }
                    }
                    else if (uarttransferclass.samplesize_B == 4)
                    {
                        if (dgStat.Rows[row_mean].Cells[col_sumB].Value != null)
                        {
                            sAmean_Offset = uarttransferclass.sumBoffset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_sumB].Value));
                            if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                            {
                                dgStat.Rows[row_offset].Cells[col_sumB].Value = (sAmean_Offset).ToString("F2");
                                uarttransferclass.sumBoffset = sAmean_Offset;
                            }
                        }
                    }
                    // The math channel has one shared MathOffset. Which grid column holds its mean
                    // depends on is_adpdclopen: column 73 when it is set, col_Opr otherwise.
                    if (uarttransferclass.is_Math)
                    {
                        if (m_driverclass.is_adpdclopen)
                        {
                            if (dgStat.Rows[row_mean].Cells[73].Value != null)
                            {
                                // Both branches update the same MathOffset field, so only the
                                // column read and written differs between them.
                                sAmean_Offset = uarttransferclass.MathOffset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[73].Value));
                                if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                                {
                                    dgStat.Rows[row_offset].Cells[73].Value = (sAmean_Offset).ToString("F2");
                                    uarttransferclass.MathOffset = sAmean_Offset;
                                }
                            }
                        }
                        else
                        {
                            if (dgStat.Rows[row_mean].Cells[col_Opr].Value != null)
                            {
                                sAmean_Offset = uarttransferclass.MathOffset - Convert.ToDouble((dgStat.Rows[row_mean].Cells[col_Opr].Value));
                                if (sAmean_Offset < 4294967296 && sAmean_Offset > -4294967296)
                                {
                                    dgStat.Rows[row_offset].Cells[col_Opr].Value = (sAmean_Offset).ToString("F2");
                                    uarttransferclass.MathOffset = sAmean_Offset;
                                }
                            }
                        }
                    }
                    // Called only after all the single-channel offsets above have been written, so
                    // any of those fields it reads already hold their new values.
                    SubtractMeanMultiOffset();
                    // The back color of btn_Run serves as the state test here: the statistics are
                    // recomputed only when it equals disabledClr. Otherwise the new offsets are
                    // stored but the mean/SD cells are left as they were.
                    if (this.btn_Run.BackColor == disabledClr)
                    {
                        // Slot A and slot B statistics are rebuilt from the collections held in
                        // uarttransferclass, sc_A and sc_B.
                        Update_SD_Mean_A(uarttransferclass.sc_A);
                        Update_SD_Mean_B(uarttransferclass.sc_B);
                        if (uarttransferclass.is_Math)
                        {
                            // Math statistics take all four collections, sc_A to sc_D, and are
                            // rebuilt only when the math channel is enabled.
                            SetStatData(uarttransferclass.sc_A, uarttransferclass.sc_B, uarttransferclass.sc_C, uarttransferclass.sc_D);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including a bad mean cell or a null mode
                // string, ends up here and is shown to the user as its message text.
                MetroMessageBox.Show(this, ex.Message);
                // The log line is fixed text and does not include the exception message or stack.
                Generic.ExceptionPrint.PrintInfo("Exception in Statistics bt_MeanToOffset_Click");
            }

            // Placed after the try/catch, so focus moves to tableLayoutStat on every path: after a
            // completed update, when play is inactive, and after an exception.
            tableLayoutStat.Select();
        }
        #endregion
    }
}
