/*
 * Fills the slot A columns of the statistics grid from one StatsClass snapshot, doing all the work
 * on the form's UI thread. Update_SD_Mean_A picks a branch from the slot's sample size and mode.
 * For each channel whose check flag is set, it shifts the mean by that channel's offset unless
 * sboolstatsOffset is set, gets an SNR from Caluculate_SNR and stores it back into the snapshot,
 * then writes the mean, SD, SNR, max and min cells. Calibrated columns repeat this after dividing
 * the values by gainCalc_A. Settings come from uarttransferclass, which also receives the
 * SlotA_SD_Mean_Updated flag, and any exception is logged and swallowed.
 */
using System;
using System.Windows.Forms;

using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;


namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        /// <summary>
        /// sc_A supplies the averages, deviations and extremes, and its SNR properties are
        /// overwritten with the values computed here. After return, each SNR property holds the
        /// last value computed for that channel, which is the calibrated one wherever both the raw
        /// and calibrated boxes are checked.
        /// </summary>
        public void Update_SD_Mean_A(StatsClass sc_A)
        {
            // Invoke runs the delegate synchronously and rethrows its exceptions on the calling
            // thread, so a failure in any cell write lands in the catch below. Cells written
            // before the failure keep their new text, and later cells keep their old text.
            try
            {
                // These are declared outside the lambda, so the delegate captures and reuses them.
                // avg is reassigned before each use, and the other four are set only inside
                // calibrated blocks before being read, so no value carries over from one channel
                // to the next.
                double avg = 0, std_dev = 0, snr = 0, max = 0, min = 0;
                // Invoke marshals the work to the thread that owns the form, which Windows Forms
                // requires before touching dgStat or the menu item. It throws
                // InvalidOperationException when the form has no window handle yet, and that
                // exception is also caught below.
                this.Invoke(new Action(() =>
                {
                    // This is enabled before the null check, so the menu item becomes available
                    // even when sc_A is null or the sample size matches no case.
                    subtractMeanToolStrip.Enabled = true;
                    if (sc_A != null)
                    {
                        // Only sample sizes 1 and 4 are handled; any other value leaves the grid
                        // unchanged.
                        switch ((uarttransferclass.samplesize_A))
                        {
                            case 1:

                                // Case 1 updates only when the mode string contains SUM, using an
                                // ordinal, case-sensitive match; a null current_modeA throws here
                                // and is logged by the catch. Only the X1 columns are used in this
                                // case.
                                if ((uarttransferclass.current_modeA).Contains("SUM"))
                                {
                                    // The guard only skips a redundant write. In case 1 the flag
                                    // is set only for SUM modes, whereas case 4 sets it before
                                    // checking the mode.
                                    if (!uarttransferclass.SlotA_SD_Mean_Updated)
                                        uarttransferclass.SlotA_SD_Mean_Updated = true;
                                    if (uarttransferclass.is_ch1_Achecked)
                                    {
                                        // When sboolstatsOffset is true the raw average is shown;
                                        // otherwise the channel offset is added. Only the mean and
                                        // the SNR input are shifted, while SD, max and min are
                                        // shown as received. Example: Avg_X1 = 1000 and chA1offset
                                        // = 25 with the flag false gives avg = 1025, shown as
                                        // 1025.0.
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_X1;
                                        else
                                            avg = sc_A.Avg_X1 + uarttransferclass.chA1offset;

                                        // The SNR takes the offset-shifted mean, so changing the
                                        // offset changes the SNR cell even though the SD stays the
                                        // same. The result is stored back into sc_A.
                                        sc_A.SNR_X1 = Caluculate_SNR(avg, sc_A.SD_X1);
                                        // Mean, max and min use F1, and SD and SNR use F2.
                                        // Formatting follows the current culture, so the decimal
                                        // separator follows system settings; for example, 12.346
                                        // becomes 12.35 in an F2 cell.
                                        dgStat.Rows[row_mean].Cells[col_ch1A].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1A].Value = sc_A.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1A].Value = sc_A.SNR_X1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1A].Value = sc_A.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1A].Value = sc_A.Min_X1.ToString("F1");
                                    }

                                    // The calibrated block runs independently of the raw one, so
                                    // either column, both or neither can be filled. Because it
                                    // runs second, its SNR is the value left in sc_A.SNR_X1 when
                                    // both boxes are checked.
                                    if (uarttransferclass.is_ch1_Achecked_calibrated)
                                    {
                                        // The raw average is divided by gainCalc_A first and the
                                        // calibrated offset is added afterwards, so that offset is
                                        // in calibrated units. Example: Avg_X1 = 2000, a gain of 4
                                        // and chA1offset_calibrated = 5 give 505, shown as 505.0.
                                        // A gain of 0 yields Infinity or NaN through double
                                        // division rather than an exception, and that text is
                                        // written to the cells.
                                        avg = sc_A.Avg_X1 / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.chA1offset_calibrated;

                                        // The SD is scaled by the same gain before the SNR is
                                        // computed, so the mean and SD passed in are both in
                                        // calibrated units. Continuing the example with SD_X1 = 8,
                                        // the SD cell reads 2.00.
                                        sc_A.SNR_X1 = Caluculate_SNR(avg, sc_A.SD_X1 / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_X1 / uarttransferclass.gainCalc_A;
                                        // The calibrated SNR cell is the SNR of the calibrated
                                        // mean over the calibrated SD.
                                        snr = sc_A.SNR_X1;
                                        // Max and min are scaled by the gain but, unlike the mean,
                                        // receive no calibrated offset.
                                        max = sc_A.Max_X1 / uarttransferclass.gainCalc_A;
                                        min = sc_A.Min_X1 / uarttransferclass.gainCalc_A;

                                        // Calibrated values go to col_ch1A_calibrated, a column
                                        // separate from the raw one, so both can show side by
                                        // side.
                                        dgStat.Rows[row_mean].Cells[col_ch1A_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1A_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1A_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1A_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1A_calibrated].Value = min.ToString("F1");
                                    }
                                }
                                // A case 1 update in a mode without SUM reaches this break having
                                // written nothing.
                                break;
                            // Sample size 4 splits on the mode. An exact Coolidge mode fills only
                            // raw columns at fixed indices, while every other mode fills raw and
                            // calibrated columns for four channels plus the sum.
                            case 4:
                                // The flag is set before the mode check, so any sample-size-4
                                // update marks slot A as updated even when no channel box is
                                // checked.
                                if (!uarttransferclass.SlotA_SD_Mean_Updated)
                                    uarttransferclass.SlotA_SD_Mean_Updated = true;
                                // This is plain string equality, so a mode in a different case, or
                                // a null mode, falls to the else branch.
                                if ((uarttransferclass.current_modeA) == "Coolidge")
                                {
                                    if (uarttransferclass.is_ch1_Achecked)
                                    {
                                        
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_X1;
                                        else
                                            avg = sc_A.Avg_X1 + uarttransferclass.chA1offset;

                                        sc_A.SNR_X1 = Caluculate_SNR(avg, sc_A.SD_X1);
                                        // The Coolidge layout uses literal column indices rather
                                        // than the col_ fields: X1 goes to 1, X2 to 2, L1 to 3, Y1
                                        // to 4, Y2 to 5 and L2 to 6. These indices must match the
                                        // grid's column order.
                                        dgStat.Rows[row_mean].Cells[1].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[1].Value = sc_A.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[1].Value = sc_A.SNR_X1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[1].Value = sc_A.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[1].Value = sc_A.Min_X1.ToString("F1");
                                    }
                                    if (uarttransferclass.is_ch2_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_X2;
                                        else
                                            avg = sc_A.Avg_X2 + uarttransferclass.chA2offset;

                                        sc_A.SNR_X2 = Caluculate_SNR(avg, sc_A.SD_X2);
                                        dgStat.Rows[row_mean].Cells[2].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[2].Value = sc_A.SD_X2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[2].Value = sc_A.SNR_X2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[2].Value = sc_A.Max_X2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[2].Value = sc_A.Min_X2.ToString("F1");
                                    }
                                    // Y1 takes chA3offset and Y2 takes chA4offset, the same
                                    // pairing the other branch uses for channels 3 and 4.
                                    if (uarttransferclass.is_ch3_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_Y1;
                                        else
                                            avg = sc_A.Avg_Y1 + uarttransferclass.chA3offset;

                                        sc_A.SNR_Y1 = Caluculate_SNR(avg, sc_A.SD_Y1);
                                        dgStat.Rows[row_mean].Cells[4].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[4].Value = sc_A.SD_Y1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[4].Value = sc_A.SNR_Y1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[4].Value = sc_A.Max_Y1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[4].Value = sc_A.Min_Y1.ToString("F1");

                                    }
                                    if (uarttransferclass.is_ch4_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_Y2;
                                        else
                                            avg = sc_A.Avg_Y2 + uarttransferclass.chA4offset;

                                        sc_A.SNR_Y2 = Caluculate_SNR(avg, sc_A.SD_Y2);
                                        dgStat.Rows[row_mean].Cells[5].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[5].Value = sc_A.SD_Y2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[5].Value = sc_A.SNR_Y2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[5].Value = sc_A.Max_Y2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[5].Value = sc_A.Min_Y2.ToString("F1");
                                    }
                                    // L1 is shifted by chA3offset, the same offset as Y1, and L2
                                    // below is shifted by chA4offset, the same as Y2.
                                    if (uarttransferclass.is_L1_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_L1;
                                        else
                                            avg = sc_A.Avg_L1 + uarttransferclass.chA3offset;

                                        sc_A.SNR_L1 = Caluculate_SNR(avg, sc_A.SD_L1);
                                        dgStat.Rows[row_mean].Cells[3].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[3].Value = sc_A.SD_L1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[3].Value = sc_A.SNR_L1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[3].Value = sc_A.Max_L1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[3].Value = sc_A.Min_L1.ToString("F1");

                                    }
                                    if (uarttransferclass.is_L2_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_L2;
                                        else
                                            avg = sc_A.Avg_L2 + uarttransferclass.chA4offset;

                                        sc_A.SNR_L2 = Caluculate_SNR(avg, sc_A.SD_L2);
                                        dgStat.Rows[row_mean].Cells[6].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[6].Value = sc_A.SD_L2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[6].Value = sc_A.SNR_L2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[6].Value = sc_A.Max_L2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[6].Value = sc_A.Min_L2.ToString("F1");

                                    }
                                }
                                else
                                {
                                    // In the non-Coolidge layout, each channel writes its raw
                                    // column through a col_ field and then, if checked, its
                                    // calibrated column. X1, X2, Y1 and Y2 map to channels 1 to 4,
                                    // and there are no L columns in this branch.
                                    if (uarttransferclass.is_ch1_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_X1;
                                        else
                                            avg = sc_A.Avg_X1 + uarttransferclass.chA1offset;

                                        sc_A.SNR_X1 = Caluculate_SNR(avg, sc_A.SD_X1);
                                        dgStat.Rows[row_mean].Cells[col_ch1A].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1A].Value = sc_A.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1A].Value = sc_A.SNR_X1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1A].Value = sc_A.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1A].Value = sc_A.Min_X1.ToString("F1");
                                    }
                                    // This follows the same calibration as case 1: divide by
                                    // gainCalc_A, then add the channel's calibrated offset unless
                                    // sboolstatsOffset is set.
                                    if (uarttransferclass.is_ch1_Achecked_calibrated)
                                    {
                                        avg = sc_A.Avg_X1 / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.chA1offset_calibrated;

                                        sc_A.SNR_X1 = Caluculate_SNR(avg, sc_A.SD_X1 / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_X1 / uarttransferclass.gainCalc_A;
                                        snr = sc_A.SNR_X1;
                                        max = sc_A.Max_X1 / uarttransferclass.gainCalc_A;
                                        min = sc_A.Min_X1 / uarttransferclass.gainCalc_A;

                                        dgStat.Rows[row_mean].Cells[col_ch1A_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1A_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1A_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1A_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1A_calibrated].Value = min.ToString("F1");
                                    }

                                    // Channels 2 to 4 repeat the channel 1 pattern with their own
                                    // averages, offsets and columns, and all of them share the
                                    // single gainCalc_A.
                                    if (uarttransferclass.is_ch2_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_X2;
                                        else
                                            avg = sc_A.Avg_X2 + uarttransferclass.chA2offset;

                                        sc_A.SNR_X2 = Caluculate_SNR(avg, sc_A.SD_X2);
                                        dgStat.Rows[row_mean].Cells[col_ch2A].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch2A].Value = sc_A.SD_X2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch2A].Value = sc_A.SNR_X2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch2A].Value = sc_A.Max_X2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch2A].Value = sc_A.Min_X2.ToString("F1");
                                    }
                                    // This runs after the raw channel 2 block, so SNR_X2 keeps the
                                    // calibrated value whenever this box is checked.
                                    if (uarttransferclass.is_ch2_Achecked_calibrated)
                                    {
                                        avg = sc_A.Avg_X2 / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.chA2offset_calibrated;

                                        sc_A.SNR_X2 = Caluculate_SNR(avg, sc_A.SD_X2 / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_X2 / uarttransferclass.gainCalc_A;
                                        snr = sc_A.SNR_X2;
                                        max = sc_A.Max_X2 / uarttransferclass.gainCalc_A;
                                        min = sc_A.Min_X2 / uarttransferclass.gainCalc_A;

                                        dgStat.Rows[row_mean].Cells[col_ch2A_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch2A_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch2A_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch2A_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch2A_calibrated].Value = min.ToString("F1");
                                    }

                                    if (uarttransferclass.is_ch3_Achecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_Y1;
                                        else
                                            avg = sc_A.Avg_Y1 + uarttransferclass.chA3offset;

                                        sc_A.SNR_Y1 = Caluculate_SNR(avg, sc_A.SD_Y1);
                                        dgStat.Rows[row_mean].Cells[col_ch3A].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch3A].Value = sc_A.SD_Y1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch3A].Value = sc_A.SNR_Y1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch3A].Value = sc_A.Max_Y1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch3A].Value = sc_A.Min_Y1.ToString("F1");
                                    }
                                    // This mirrors the channel 1 calibration, using Y1 and
                                    // chA3offset_calibrated.
                                    if (uarttransferclass.is_ch3_Achecked_calibrated)
                                    {
                                        avg = sc_A.Avg_Y1 / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.chA3offset_calibrated;

                                        sc_A.SNR_Y1 = Caluculate_SNR(avg, sc_A.SD_Y1 / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_Y1 / uarttransferclass.gainCalc_A;
                                        snr = sc_A.SNR_Y1;
                                        max = sc_A.Max_Y1 / uarttransferclass.gainCalc_A;
                                        min = sc_A.Min_Y1 / uarttransferclass.gainCalc_A;

                                        dgStat.Rows[row_mean].Cells[col_ch3A_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch3A_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch3A_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch3A_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch3A_calibrated].Value = min.ToString("F1");
                                    }
                                    if (uarttransferclass.is_ch4_Achecked)
                                    {

                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_A.Avg_Y2;
                                        else
                                            avg = sc_A.Avg_Y2 + uarttransferclass.chA4offset;

                                        sc_A.SNR_Y2 = Caluculate_SNR(avg, sc_A.SD_Y2);
                                        dgStat.Rows[row_mean].Cells[col_ch4A].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch4A].Value = sc_A.SD_Y2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch4A].Value = sc_A.SNR_Y2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch4A].Value = sc_A.Max_Y2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch4A].Value = sc_A.Min_Y2.ToString("F1");
                                    }
                                    // This mirrors the channel 1 calibration, using Y2 and
                                    // chA4offset_calibrated.
                                    if (uarttransferclass.is_ch4_Achecked_calibrated)
                                    {
                                        avg = sc_A.Avg_Y2 / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.chA4offset_calibrated;

                                        sc_A.SNR_Y2 = Caluculate_SNR(avg, sc_A.SD_Y2 / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_Y2 / uarttransferclass.gainCalc_A;
                                        snr = sc_A.SNR_Y2;
                                        max = sc_A.Max_Y2 / uarttransferclass.gainCalc_A;
                                        min = sc_A.Min_Y2 / uarttransferclass.gainCalc_A;

                                        dgStat.Rows[row_mean].Cells[col_ch4A_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch4A_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch4A_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch4A_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch4A_calibrated].Value = min.ToString("F1");
                                    }

                                    // sa is computed whether or not a sum column is checked, and
                                    // it already includes sumAoffset when sboolstatsOffset is
                                    // false; both sum blocks start from it. Example: AVG_SUM =
                                    // 4000 and sumAoffset = 40 give sa = 4040.
                                    double sa = uarttransferclass.sboolstatsOffset ? sc_A.AVG_SUM : sc_A.AVG_SUM + uarttransferclass.sumAoffset;
                                    if (uarttransferclass.is_chSum_Achecked)
                                    {
                                        // As with the single channels, sumAoffset is added only
                                        // when sboolstatsOffset is false.
                                        double sa1 = sa;
                                        // SNR_SUM comes from the offset-shifted sum mean and
                                        // SD_SUM, while the max and min cells show MAX_SUM and
                                        // MIN_SUM without the offset.
                                        sc_A.SNR_SUM = Caluculate_SNR(sa1, sc_A.SD_SUM);
                                        dgStat.Rows[row_mean].Cells[col_sumA].Value = sa.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_sumA].Value = sc_A.SD_SUM.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_sumA].Value = sc_A.SNR_SUM.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_sumA].Value = sc_A.MAX_SUM.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_sumA].Value = sc_A.MIN_SUM.ToString("F1");
                                    }
                                    if (uarttransferclass.is_chSum_Achecked_calibrated)
                                    {
                                        // sa already contains the raw sumAoffset (when
                                        // sboolstatsOffset is false) before it is divided by the
                                        // gain. The calibrated sum offset is added on top when
                                        // sboolstatsOffset is false. For example, with
                                        // a sum of 4000, a raw offset of 40, a gain of 4 and a
                                        // calibrated offset of 10, this gives (4000 + 40) / 4 + 10
                                        // = 1020.0.
                                        avg = sa / uarttransferclass.gainCalc_A;
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg + uarttransferclass.sumAoffset_calibrated;

                                        // SD_SUM, MAX_SUM and MIN_SUM are divided by the gain with
                                        // no offset, so only the mean cell carries both offsets.
                                        // SNR_SUM ends up holding the calibrated value whenever
                                        // this block runs.
                                        sc_A.SNR_SUM = Caluculate_SNR(avg, sc_A.SD_SUM / uarttransferclass.gainCalc_A);
                                        std_dev = sc_A.SD_SUM / uarttransferclass.gainCalc_A;
                                        snr = sc_A.SNR_SUM;
                                        max = sc_A.MAX_SUM / uarttransferclass.gainCalc_A;
                                        min = sc_A.MIN_SUM / uarttransferclass.gainCalc_A;

                                        dgStat.Rows[row_mean].Cells[col_sumA_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_sumA_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_sumA_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_sumA_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_sumA_calibrated].Value = min.ToString("F1");
                                    }
                                }
                                // This ends case 4. There is no default, so unlisted sample sizes
                                // pass through the switch silently.
                                break;
                        }

                    }
                }));
            }
            catch (Exception ex)
            {
                // GetType().Name gives the runtime form type, and GetCurrentMethod reports
                // Update_SD_Mean_A because the catch sits outside the lambda. Only the message is
                // passed, not the stack trace, and the exception is not rethrown, so callers never
                // see the failure.
                ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                // A fixed-text line naming the form and method follows the detailed entry.
                ExceptionPrint.PrintInfo("Exception in Statistics Update_SD_Mean_A");
            }
        }
    }
}
