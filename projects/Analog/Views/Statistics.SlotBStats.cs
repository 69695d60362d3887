/*
 * Fills the Slot B columns of the statistics grid dgStat from a StatsClass snapshot, running the
 * work on the form's UI thread. The layout depends on uarttransferclass.samplesize_B and the Slot
 * B mode string. With size 1, only channel 1 is filled, and only in a SUM mode. With size 4,
 * either the fixed columns of the Coolidge layout are filled, or named raw and calibrated columns
 * for four channels and their sum. Each checked column gets a mean (with or without an offset),
 * SD, SNR, max and min, and calibrated columns divide by gainCalc_B first. The method reads shared
 * flags and offsets from uarttransferclass, sets SlotB_SD_Mean_Updated, writes SNR values back
 * into sc_B, and logs and swallows any exception.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MetroFramework.Controls;

using Analog.Generic;
using Analog.Views;
using Analog.NetworkTransferClass;
using System.Media;

namespace Analog.Views
{
    public partial class Statistics : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Update General Statistics Table for Slot B
        /// </summary>
        /// <param name="sc_B">Mean, Standard Deviation, SNR and other Vitals</param>
        private void Update_SD_Mean_B(StatsClass sc_B)
        {
            // Everything sits inside this try. An exception raised inside the delegate on the UI
            // thread is passed back by Invoke and ends in the logging catch below, so it never
            // leaves this method.
            try
            {
                // The delegate captures these locals and every branch reuses them. Each branch
                // assigns avg before reading it, so one channel's mean never reaches another
                // channel's cells. Only the calibrated branches use std_dev, snr, max and min.
                double avg = 0;
                double std_dev = 0;
                double snr = 0;
                double max = 0;
                double min = 0;
                // Control.Invoke runs the delegate synchronously on the thread that owns the form.
                // This is needed because dgStat and the tool strip item are WinForms objects. The
                // calling thread waits until every cell for this update has been written.
                this.Invoke((MethodInvoker)delegate
                {
                    // This is enabled before the null check, so the subtract-mean item turns on
                    // even when sc_B is null and the grid is left unchanged.
                    subtractMeanToolStrip.Enabled = true;
                    // With a null snapshot nothing else happens: no cells are written, the updated
                    // flag is not set, and no SNR field is stored.
                    if (sc_B != null)
                    {
                        // Only sample sizes 1 and 4 have cases. Any other value falls through the
                        // switch, which has no default, and writes nothing.
                        switch (uarttransferclass.samplesize_B)
                        {
                            case 1:
                                // Contains is an ordinal, case-sensitive substring test, so it
                                // matches any mode string holding the upper-case text SUM. In
                                // every other mode this case writes no cells and leaves
                                // SlotB_SD_Mean_Updated as it was.
                                if (uarttransferclass.current_modeB.Contains("SUM"))
                                {
                                    if (!uarttransferclass.SlotB_SD_Mean_Updated)
                                    {
                                        
                                        // This method only ever sets the flag to true; nothing
                                        // here clears it.
                                        uarttransferclass.SlotB_SD_Mean_Updated = true;
                                    }
                                    // Raw channel-1 column. The mean is Avg_X1 alone when
                                    // sboolstatsOffset is true, otherwise Avg_X1 plus chB1offset.
                                    // For example, Avg_X1 = 1200 and chB1offset = -50 show 1150.0
                                    // in the mean cell.
                                    if (uarttransferclass.is_ch1_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X1;
                                        else
                                            avg = sc_B.Avg_X1 + uarttransferclass.chB1offset;

                                        // The SNR comes from Caluculate_SNR, given the
                                        // offset-adjusted mean and the raw SD. It is stored into
                                        // sc_B.SNR_X1, so the caller's object holds the value that
                                        // is displayed.
                                        sc_B.SNR_X1 = Caluculate_SNR(avg, sc_B.SD_X1);
                                        // Mean, max and min use format F1 (one decimal); SD and
                                        // SNR use F2 (two decimals). ToString with these formats
                                        // follows the current culture, so the decimal separator
                                        // may be a comma.
                                        dgStat.Rows[row_mean].Cells[col_ch1B].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1B].Value = sc_B.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1B].Value = sc_B.SNR_X1.ToString("F2");
                                        // Max and min are shown as stored. The offset is never
                                        // added to them, only to the mean.
                                        dgStat.Rows[row_max].Cells[col_ch1B].Value = sc_B.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1B].Value = sc_B.Min_X1.ToString("F1");
                                    }
                                    // The calibrated channel-1 column is checked independently of
                                    // the raw one, so either, both or neither may be filled.
                                    if (uarttransferclass.is_ch1_Bchecked_calibrated)
                                    {
                                        // The calibrated mean is Avg_X1 divided by gainCalc_B. The
                                        // if/else below adds chB1offset_calibrated after the
                                        // division, but only when sboolstatsOffset is false. For
                                        // example, Avg_X1 = 1000, gainCalc_B = 2.5 and an offset
                                        // of 3 give 403.0.
                                        avg = (sc_B.Avg_X1 / uarttransferclass.gainCalc_B);
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X1 / uarttransferclass.gainCalc_B  ;
                                        else
                                            avg = (sc_B.Avg_X1 / uarttransferclass.gainCalc_B)   + uarttransferclass.chB1offset_calibrated;

                                        // The SNR is computed from the calibrated mean and the
                                        // calibrated SD. It overwrites the SNR_X1 stored by
                                        // the raw branch above when both columns are checked.
                                        sc_B.SNR_X1 = Caluculate_SNR(avg, sc_B.SD_X1 / uarttransferclass.gainCalc_B);
                                        // SD, max and min are divided by the same gain but get no
                                        // offset. With SD_X1 = 25 and gainCalc_B = 2.5, the SD
                                        // cell shows 10.00.
                                        std_dev = sc_B.SD_X1 / uarttransferclass.gainCalc_B;
                                        // snr reads back the value just stored in sc_B.SNR_X1, so
                                        // the calibrated SNR cell always matches that field.
                                        snr = sc_B.SNR_X1;
                                        max = sc_B.Max_X1 / uarttransferclass.gainCalc_B;
                                        min = sc_B.Min_X1 / uarttransferclass.gainCalc_B;
                                        // Calibrated cells go to col_ch1B_calibrated, a column
                                        // separate from col_ch1B, so raw and calibrated figures
                                        // sit side by side in the same five rows.
                                        dgStat.Rows[row_mean].Cells[col_ch1B_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1B_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1B_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1B_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1B_calibrated].Value = min.ToString("F1");
                                    }
                                }
                              

                                // With one sample only channel 1 is handled. Every other Slot B
                                // cell keeps whatever it last showed.
                                break;

                            case 4:

                                // Unlike the one-sample case, the flag is set for every mode with
                                // four samples, before the mode string is checked.
                                if (!uarttransferclass.SlotB_SD_Mean_Updated)
                                {
                                    uarttransferclass.SlotB_SD_Mean_Updated = true;
                                }

                                // This branch tests the Slot B mode string with an exact,
                                // case-sensitive comparison and writes to fixed grid columns 7 to
                                // 12 instead of the named column indexes. It shows raw values
                                // only; no calibrated cells are filled here.
                                if (uarttransferclass.current_modeB == "Coolidge")
                                {
                                    // Each of the six checks below is independent. An unchecked
                                    // channel leaves its column as it was.
                                    if (uarttransferclass.is_ch1_Bchecked)
                                    {
                                        
                                        // Same offset rule as elsewhere: the channel offset is
                                        // added only when sboolstatsOffset is false.
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X1;
                                        else
                                            avg = sc_B.Avg_X1 + uarttransferclass.chB1offset;

                                        // The SNR is written into sc_B first, and the SNR cell is
                                        // then filled from that field.
                                        sc_B.SNR_X1 = Caluculate_SNR(avg, sc_B.SD_X1);
                                        // In this layout, channel 1 goes to column 7, channel 2 to
                                        // 8, channel 3 to 10 and channel 4 to 11, while L1 goes to
                                        // 9 and L2 to 12.
                                        dgStat.Rows[row_mean].Cells[7].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[7].Value = sc_B.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[7].Value = sc_B.SNR_X1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[7].Value = sc_B.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[7].Value = sc_B.Min_X1.ToString("F1");
                                    }
                                    if (uarttransferclass.is_ch2_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X2;
                                        else
                                            avg = sc_B.Avg_X2 + uarttransferclass.chB2offset;

                                        // Channel 2 uses the X2 statistics and chB2offset, and
                                        // stores its SNR into SNR_X2.
                                        sc_B.SNR_X2 = Caluculate_SNR(avg, sc_B.SD_X2);
                                        dgStat.Rows[row_mean].Cells[8].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[8].Value = sc_B.SD_X2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[8].Value = sc_B.SNR_X2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[8].Value = sc_B.Max_X2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[8].Value = sc_B.Min_X2.ToString("F1");
                                    }
                                    if (uarttransferclass.is_ch3_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_Y1;
                                        else
                                            avg = sc_B.Avg_Y1 + uarttransferclass.chB3offset;

                                        // Channel 3 uses the Y1 statistics and chB3offset; its SNR
                                        // goes into SNR_Y1.
                                        sc_B.SNR_Y1 = Caluculate_SNR(avg, sc_B.SD_Y1);
                                        dgStat.Rows[row_mean].Cells[10].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[10].Value = sc_B.SD_Y1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[10].Value = sc_B.SNR_Y1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[10].Value = sc_B.Max_Y1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[10].Value = sc_B.Min_Y1.ToString("F1");
                                    }
                                    if (uarttransferclass.is_ch4_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_Y2;
                                        else
                                            avg = sc_B.Avg_Y2 + uarttransferclass.chB4offset;

                                        // Channel 4 uses the Y2 statistics and chB4offset; its SNR
                                        // goes into SNR_Y2.
                                        sc_B.SNR_Y2 = Caluculate_SNR(avg, sc_B.SD_Y2);
                                        dgStat.Rows[row_mean].Cells[11].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[11].Value = sc_B.SD_Y2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[11].Value = sc_B.SNR_Y2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[11].Value = sc_B.Max_Y2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[11].Value = sc_B.Min_Y2.ToString("F1");
                                    }
                                    // The L1 mean takes chB3offset, the same offset used for
                                    // channel 3 above.
                                    if (uarttransferclass.is_L1_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_L1;
                                        else
                                            avg = sc_B.Avg_L1 + uarttransferclass.chB3offset;

                                        // The L1 SNR is stored into sc_B.SNR_L1 and then shown in
                                        // column 9.
                                        sc_B.SNR_L1 = Caluculate_SNR(avg, sc_B.SD_L1);
                                        dgStat.Rows[row_mean].Cells[9].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[9].Value = sc_B.SD_L1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[9].Value = sc_B.SNR_L1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[9].Value = sc_B.Max_L1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[9].Value = sc_B.Min_L1.ToString("F1");
                                    }
                                    if (uarttransferclass.is_L2_Bchecked)
                                    {
                                        // The L2 mean takes chB4offset, the same offset used for
                                        // channel 4.
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_L2;
                                        else
                                            avg = sc_B.Avg_L2 + uarttransferclass.chB4offset;
                                        // The L2 SNR is stored into sc_B.SNR_L2 and shown in
                                        // column 12.
                                        sc_B.SNR_L2 = Caluculate_SNR(avg, sc_B.SD_L2);
                                        dgStat.Rows[row_mean].Cells[12].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[12].Value = sc_B.SD_L2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[12].Value = sc_B.SNR_L2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[12].Value = sc_B.Max_L2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[12].Value = sc_B.Min_L2.ToString("F1");

                                    }

                                }
                                else
                                {
                                    // This is the four-sample layout for any mode other than
                                    // Coolidge. Channels 1 to 4 and the sum each have a raw column
                                    // and a calibrated column, addressed by named indexes. Each
                                    // channel is checked raw first, then calibrated.
                                    if (uarttransferclass.is_ch1_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X1;
                                        else
                                            avg = sc_B.Avg_X1 + uarttransferclass.chB1offset;

                                        sc_B.SNR_X1 = Caluculate_SNR(avg, sc_B.SD_X1);
                                        dgStat.Rows[row_mean].Cells[col_ch1B].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1B].Value = sc_B.SD_X1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1B].Value = sc_B.SNR_X1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1B].Value = sc_B.Max_X1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1B].Value = sc_B.Min_X1.ToString("F1");
                                    }

                                    // Calibrated channel 1 repeats the one-sample computation:
                                    // divide by gainCalc_B first, then add chB1offset_calibrated
                                    // if sboolstatsOffset is false.
                                    if (uarttransferclass.is_ch1_Bchecked_calibrated)
                                    {
                                        avg = (sc_B.Avg_X1 / uarttransferclass.gainCalc_B);
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = (sc_B.Avg_X1 / uarttransferclass.gainCalc_B);
                                        else
                                            avg = (sc_B.Avg_X1 / uarttransferclass.gainCalc_B) + uarttransferclass.chB1offset_calibrated ;

                                        // Both the raw and the calibrated branch assign
                                        // sc_B.SNR_X1. The raw SNR cell already filled above keeps
                                        // the raw figure, while the field ends up holding the
                                        // calibrated one.
                                        sc_B.SNR_X1 = Caluculate_SNR(avg, sc_B.SD_X1 / uarttransferclass.gainCalc_B);
                                        std_dev = sc_B.SD_X1 / uarttransferclass.gainCalc_B;
                                        snr = sc_B.SNR_X1;
                                        max = sc_B.Max_X1 / uarttransferclass.gainCalc_B;
                                        min = sc_B.Min_X1 / uarttransferclass.gainCalc_B;
                                        dgStat.Rows[row_mean].Cells[col_ch1B_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch1B_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch1B_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch1B_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch1B_calibrated].Value = min.ToString("F1");
                                    }

                                    // Raw channel 2: Avg_X2, plus chB2offset unless
                                    // sboolstatsOffset is true, shown in col_ch2B.
                                    if (uarttransferclass.is_ch2_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_X2;
                                        else
                                            avg = sc_B.Avg_X2 + uarttransferclass.chB2offset;

                                        sc_B.SNR_X2 = Caluculate_SNR(avg, sc_B.SD_X2);
                                        dgStat.Rows[row_mean].Cells[col_ch2B].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch2B].Value = sc_B.SD_X2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch2B].Value = sc_B.SNR_X2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch2B].Value = sc_B.Max_X2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch2B].Value = sc_B.Min_X2.ToString("F1");
                                    }
                                    // Here the offset uses a single if with no else. avg already
                                    // holds the plain quotient, so the result equals the if/else
                                    // form used for channel 1.
                                    if (uarttransferclass.is_ch2_Bchecked_calibrated)
                                    {
                                        avg = (sc_B.Avg_X2 / uarttransferclass.gainCalc_B);
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = (sc_B.Avg_X2 /  uarttransferclass.gainCalc_B) + uarttransferclass.chB2offset_calibrated;

                                        // The SNR for the calibrated channel-2 column uses the
                                        // gain-divided SD, and it replaces any raw SNR_X2 stored
                                        // just above.
                                        sc_B.SNR_X2 = Caluculate_SNR(avg, sc_B.SD_X2 / uarttransferclass.gainCalc_B);
                                        std_dev = sc_B.SD_X2 / uarttransferclass.gainCalc_B;
                                        snr = sc_B.SNR_X2;
                                        max = sc_B.Max_X2 / uarttransferclass.gainCalc_B;
                                        min = sc_B.Min_X2 / uarttransferclass.gainCalc_B;
                                        dgStat.Rows[row_mean].Cells[col_ch2B_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch2B_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch2B_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch2B_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch2B_calibrated].Value = min.ToString("F1");
                                    }



                                    // Raw channel 3 reads the Y1 statistics and chB3offset, and
                                    // fills col_ch3B.
                                    if (uarttransferclass.is_ch3_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_Y1;
                                        else
                                            avg = sc_B.Avg_Y1 + uarttransferclass.chB3offset;

                                        sc_B.SNR_Y1 = Caluculate_SNR(avg, sc_B.SD_Y1);
                                        dgStat.Rows[row_mean].Cells[col_ch3B].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch3B].Value = sc_B.SD_Y1.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch3B].Value = sc_B.SNR_Y1.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch3B].Value = sc_B.Max_Y1.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch3B].Value = sc_B.Min_Y1.ToString("F1");
                                    }
                                    // Calibrated channel 3 divides Avg_Y1 by gainCalc_B, and adds
                                    // chB3offset_calibrated only when sboolstatsOffset is false.
                                    if (uarttransferclass.is_ch3_Bchecked_calibrated)
                                    {
                                        avg = (sc_B.Avg_Y1 / uarttransferclass.gainCalc_B);
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = (sc_B.Avg_Y1/uarttransferclass.gainCalc_B) + uarttransferclass.chB3offset_calibrated;

                                        // Calibrated SNR for channel 3. It is computed from the
                                        // divided mean and the divided SD, and stored over SNR_Y1.
                                        sc_B.SNR_Y1 = Caluculate_SNR(avg, sc_B.SD_Y1 / uarttransferclass.gainCalc_B);
                                        std_dev = sc_B.SD_Y1 / uarttransferclass.gainCalc_B;
                                        snr = sc_B.SNR_Y1;
                                        max = sc_B.Max_Y1 / uarttransferclass.gainCalc_B;
                                        min = sc_B.Min_Y1 / uarttransferclass.gainCalc_B;
                                        dgStat.Rows[row_mean].Cells[col_ch3B_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch3B_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch3B_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch3B_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch3B_calibrated].Value = min.ToString("F1");
                                    }

                                    // Raw channel 4 reads the Y2 statistics and chB4offset, and
                                    // fills col_ch4B.
                                    if (uarttransferclass.is_ch4_Bchecked)
                                    {
                                        if (uarttransferclass.sboolstatsOffset)
                                            avg = sc_B.Avg_Y2;
                                        else
                                            avg = sc_B.Avg_Y2 + uarttransferclass.chB4offset;

                                        sc_B.SNR_Y2 = Caluculate_SNR(avg, sc_B.SD_Y2);
                                        dgStat.Rows[row_mean].Cells[col_ch4B].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch4B].Value = sc_B.SD_Y2.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch4B].Value = sc_B.SNR_Y2.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch4B].Value = sc_B.Max_Y2.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch4B].Value = sc_B.Min_Y2.ToString("F1");
                                    }
                                    // Calibrated channel 4 follows the same rule: Avg_Y2 divided
                                    // by gainCalc_B, plus chB4offset_calibrated unless
                                    // sboolstatsOffset is true.
                                    if (uarttransferclass.is_ch4_Bchecked_calibrated)
                                    {
                                        avg = (sc_B.Avg_Y2 / uarttransferclass.gainCalc_B);
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = (sc_B.Avg_Y2 / uarttransferclass.gainCalc_B)  + uarttransferclass.chB4offset_calibrated;

                                        // Stores the calibrated channel-4 SNR over SNR_Y2 before
                                        // the cell is filled from it.
                                        sc_B.SNR_Y2 = Caluculate_SNR(avg, sc_B.SD_Y2 / uarttransferclass.gainCalc_B);
                                        std_dev = sc_B.SD_Y2 / uarttransferclass.gainCalc_B;
                                        snr = sc_B.SNR_Y2;
                                        max = sc_B.Max_Y2 / uarttransferclass.gainCalc_B;
                                        min = sc_B.Min_Y2 / uarttransferclass.gainCalc_B;
                                        dgStat.Rows[row_mean].Cells[col_ch4B_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_ch4B_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_ch4B_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_ch4B_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_ch4B_calibrated].Value = min.ToString("F1");
                                    }

                                    // The sum columns read AVG_SUM, SD_SUM, MAX_SUM and MIN_SUM.
                                    // They use their own offsets, sumBoffset and
                                    // sumBoffset_calibrated, not a channel offset.
                                    if (uarttransferclass.is_chSum_Bchecked)
                                    {
                                        // As with the single channels, the sum offset is added
                                        // only when sboolstatsOffset is false. For example,
                                        // AVG_SUM = 4000 and sumBoffset = -10 show 3990.0.
                                        double sum_avg_unCal = uarttransferclass.sboolstatsOffset ? sc_B.AVG_SUM : sc_B.AVG_SUM + uarttransferclass.sumBoffset;
                                        // SNR_SUM is stored here. If the calibrated sum column is
                                        // also checked, the branch below overwrites this field,
                                        // but this cell keeps the raw figure.
                                        sc_B.SNR_SUM = Caluculate_SNR(sum_avg_unCal, sc_B.SD_SUM);
                                        dgStat.Rows[row_mean].Cells[col_sumB].Value = sum_avg_unCal.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_sumB].Value = sc_B.SD_SUM.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_sumB].Value = sc_B.SNR_SUM.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_sumB].Value = sc_B.MAX_SUM.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_sumB].Value = sc_B.MIN_SUM.ToString("F1");

                                    }
                                    if (uarttransferclass.is_chSum_Bchecked_calibrated)
                                    {

                                        // The gain divides first, as for the channels. For
                                        // example, AVG_SUM = 4000 and gainCalc_B = 2.5 give 1600,
                                        // and a calibrated sum offset of 5 then shows 1605.0.
                                        avg = sc_B.AVG_SUM / uarttransferclass.gainCalc_B;
                                        // The calibrated sum offset is applied when
                                        // sboolstatsOffset is false, as with the raw sum.
                                        if (!uarttransferclass.sboolstatsOffset)
                                            avg = avg+ uarttransferclass.sumBoffset_calibrated;
                                        // The calibrated sum SNR uses SD_SUM divided by the gain.
                                        // The calibrated SD cell shows that same quotient.
                                        sc_B.SNR_SUM = Caluculate_SNR(avg, sc_B.SD_SUM / uarttransferclass.gainCalc_B);
                                        std_dev = sc_B.SD_SUM / uarttransferclass.gainCalc_B;
                                        snr = sc_B.SNR_SUM;
                                        max = sc_B.MAX_SUM / uarttransferclass.gainCalc_B;
                                        min = sc_B.MIN_SUM / uarttransferclass.gainCalc_B;
                                        dgStat.Rows[row_mean].Cells[col_sumB_calibrated].Value = avg.ToString("F1");
                                        dgStat.Rows[row_sd].Cells[col_sumB_calibrated].Value = std_dev.ToString("F2");
                                        dgStat.Rows[row_snr].Cells[col_sumB_calibrated].Value = snr.ToString("F2");
                                        dgStat.Rows[row_max].Cells[col_sumB_calibrated].Value = max.ToString("F1");
                                        dgStat.Rows[row_min].Cells[col_sumB_calibrated].Value = min.ToString("F1");
                                    }
                                }
                                // The sum is filled only in this non-Coolidge, four-sample layout;
                                // the Coolidge branch never writes sum columns.
                                break;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Logs the class name, this method's name and the exception message. The exception
                // is not rethrown, so the caller carries on, and any cells written before the
                // failure stay in the grid.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                // A fixed info line naming this method is printed after the exception record.
                ExceptionPrint.PrintInfo("Exception in Statistics Update_SD_Mean_B");
            }
        }
    }
}
