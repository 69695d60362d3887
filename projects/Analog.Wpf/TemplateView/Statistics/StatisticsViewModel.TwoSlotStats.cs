/*
 * Turns two per-slot statistics snapshots, one for slot A and one for slot B, into text cells of a
 * shared statistics grid. The grid has rows for channel labels, mean, standard deviation, SNR,
 * minimum and maximum. Update_SD_Mean_Adpd handles slot A and then slot B. For each slot it writes
 * the raw columns first. When efuse calibration is on, it then rewrites the snapshot's averages
 * with a gain or an offset and fills a second, calibrated set of columns. Calculate_SNR supplies
 * the decibel figures for both passes, and significant_digits is a separate formatter that picks
 * decimals by magnitude. State is shared through uarttransferclass, the two selection lists and
 * _statisticsValue, and the snapshots passed in are changed in place.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using MVVM_Framework;
using System;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Fills the statistics grid for both slots from the two stats snapshots. Index 0 is slot A
        /// and index 1 is slot B in both selection lists. The calibrated columns are filled only
        /// when efuse calibration is enabled.
        /// </summary>
        public void Update_SD_Mean_Adpd(StatsClass sc_A, StatsClass sc_B)
        {
            try
            {
                // sc stays null until a slot with a checked raw channel, or with efuse on, assigns
                // it. When the loop moves on, it still points at slot A's snapshot, which is why
                // each slot assigns it again before use.
                StatsClass sc = null;
                // These carry the CH1 mean passed to Calculate_SNR for each slot's raw SNR. Each
                // is assigned only inside its slot's raw block, and the last assignment there, the
                // snapshot's own Avg_X1, is the value that is used.
                double NonOffsetValue_A = 0, NonOffsetValue_B = 0;
                // This runs on every call, before the width check and before either selection list
                // is examined. It therefore happens even when both lists are empty and nothing
                // else gets written.
                AddStatisticsGrid("ADPD");
                // The window width is measured only until settings_stat.set_Init_Width is set. The
                // efuse variant also takes the calibration selection into account, because it adds
                // extra columns.
                if ((settings_stat.set_Init_Width == false))
                {
                    // The same efuse flag is read again inside each slot, so it decides both which
                    // width routine runs here and whether calibrated columns are written below.
                    if (uarttransferclass.is_efuse_enabled)
                    {
                        getMaxWindowWidth_WithEFuse(lst_SlotSelection_Adpd, lst_CalibrationSelection_Adpd);
                    }
                    else
                    {
                        getMaxWindowWidth_Adpd(lst_SlotSelection_Adpd);
                    }
                }
                // Both selection lists are indexed with 0 and 1 below, so each must hold two
                // entries once either list is non-empty. Otherwise the indexing throws, and the
                // catch at the end swallows the exception, leaving the grid partly updated.
                if ((lst_SlotSelection_Adpd.Count > 0) || (lst_CalibrationSelection_Adpd.Count > 0))
                {
                    // The loop runs i = 0 and then i = 1, once each, so slot A is filled before
                    // slot B. The switch on i picks the slot branch, and i is also the index into
                    // both selection lists inside it.
                    for (int i = 0; i < 2; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                // A slot whose mode is "ADPDDrv_SLOT_OFF" is skipped entirely. Its
                                // raw and calibrated cells keep whatever they showed last.
                                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                                {
                                    // Visibility for slot A's raw columns is applied before the
                                    // checked test. It therefore runs even when no raw channel of
                                    // slot A is checked and no raw values are written.
                                    setSlotVisibility_Adpd(lst_SlotSelection_Adpd[i], col_SlotA_Adpd, "ADPD");
                                    // The raw block runs when at least one of the six raw
                                    // checkboxes for the slot is set. Because each test is written
                                    // as != false, it passes for any value other than false, so if
                                    // these properties are nullable, a null state also counts as
                                    // checked.
                                    if ((lst_SlotSelection_Adpd[i].CH1_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH2_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH3_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH4_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].SUM16_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].SUM32_IsChecked != false))
                                    {
                                        // sc refers to the same object as sc_A, not a copy. The
                                        // SNR fields written below, and the calibrated averages
                                        // further down, are stored back into the caller's
                                        // snapshot.
                                        sc = sc_A;
                                        if (sc != null)
                                        {
                                            // This flag is only ever raised here, never cleared,
                                            // and it is raised only when a snapshot was actually
                                            // supplied.
                                            if (uarttransferclass.SlotA_SD_Mean_Updated == false)
                                            {
                                                uarttransferclass.SlotA_SD_Mean_Updated = true;
                                            }
                                        }

                                        // sc_A is read here without the null test above. A null
                                        // slot A snapshot throws a NullReferenceException at this
                                        // point, the catch ends the whole call, and slot B is not
                                        // filled on that pass.
                                        if (uarttransferclass.sboolstatsOffset == true)
                                        {
                                            NonOffsetValue_A = sc_A.Avg_X1;
                                        }
                                        else
                                        {
                                            NonOffsetValue_A = sc_A.Avg_X1 + uarttransferclass.chA1offset;
                                        }
                                        // The CH1 value handed to Calculate_SNR is the snapshot's
                                        // Avg_X1 as it currently stands, which is the same number
                                        // shown in the CH1 mean cell.
                                        NonOffsetValue_A = sc.Avg_X1;
                                        // The SNR is computed from the uncalibrated averages, so
                                        // the raw columns show the SNR of the raw signal.
                                        sc.SNR_X1 = Calculate_SNR(NonOffsetValue_A, sc.SD_X1);
                                        // Each SNR is stored back into the snapshot before the
                                        // cells are formatted, so the SNR row reads the fields
                                        // just set. For example, Avg_X2 = 1000 and SD_X2 = 10 give
                                        // SNR_X2 = 40 dB, shown as "40.00" in the CH3 column.
                                        sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                        sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                        sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                        sc.SNR_SUM = Calculate_SNR(sc.AVG_SUM, sc.SD_SUM);
                                        // The channel header cells get the same fixed labels again
                                        // on every update in which any raw channel of slot A is
                                        // checked.
                                        _statisticsValue[row_channel].SlotA_CH1 = "CH1";
                                        _statisticsValue[row_channel].SlotA_CH2 = "CH2";
                                        _statisticsValue[row_channel].SlotA_CH3 = "CH3";
                                        _statisticsValue[row_channel].SlotA_CH4 = "CH4";
                                        _statisticsValue[row_channel].SlotA_SUM16 = "SUM16";
                                        _statisticsValue[row_channel].SlotA_SUM32 = "SUM32";
                                        // Means, minimums and maximums are shown with one decimal.
                                        // Standard deviation and SNR are shown with two decimals,
                                        // because they are usually much smaller.
                                        _statisticsValue[row_mean].SlotA_CH1 = sc.Avg_X1.ToString("F1");
                                        // Columns map to fields as CH1 to X1, CH2 to Y1, CH3 to X2
                                        // and CH4 to Y2, not in X1, X2, Y1, Y2 order. The SD, SNR,
                                        // minimum and maximum rows below keep the same mapping.
                                        _statisticsValue[row_mean].SlotA_CH2 = sc.Avg_Y1.ToString("F1");
                                        _statisticsValue[row_mean].SlotA_CH3 = sc.Avg_X2.ToString("F1");
                                        _statisticsValue[row_mean].SlotA_CH4 = sc.Avg_Y2.ToString("F1");
                                        _statisticsValue[row_mean].SlotA_SUM16 = sc.AVG_SUM.ToString("F1");
                                        // SUM16 and SUM32 both display the single AVG_SUM, SD_SUM,
                                        // MIN_SUM and MAX_SUM set of values.
                                        _statisticsValue[row_mean].SlotA_SUM32 = sc.AVG_SUM.ToString("F1");
                                        _statisticsValue[row_sd].SlotA_CH1 = sc.SD_X1.ToString("F2");
                                        _statisticsValue[row_sd].SlotA_CH2 = sc.SD_Y1.ToString("F2");
                                        _statisticsValue[row_sd].SlotA_CH3 = sc.SD_X2.ToString("F2");
                                        _statisticsValue[row_sd].SlotA_CH4 = sc.SD_Y2.ToString("F2");
                                        _statisticsValue[row_sd].SlotA_SUM16 = sc.SD_SUM.ToString("F2");
                                        _statisticsValue[row_sd].SlotA_SUM32 = sc.SD_SUM.ToString("F2");
                                        // When a standard deviation is zero, Calculate_SNR returns
                                        // NaN, and that value goes through the same F2 formatting
                                        // as any other number.
                                        _statisticsValue[row_snr].SlotA_CH1 = sc.SNR_X1.ToString("F2");
                                        _statisticsValue[row_snr].SlotA_CH2 = sc.SNR_Y1.ToString("F2");
                                        _statisticsValue[row_snr].SlotA_CH3 = sc.SNR_X2.ToString("F2");
                                        _statisticsValue[row_snr].SlotA_CH4 = sc.SNR_Y2.ToString("F2");
                                        _statisticsValue[row_snr].SlotA_SUM16 = sc.SNR_SUM.ToString("F2");
                                        _statisticsValue[row_snr].SlotA_SUM32 = sc.SNR_SUM.ToString("F2");
                                        // Minimum and maximum use one decimal like the means, so a
                                        // Min_X1 of 987.64 is shown as "987.6".
                                        _statisticsValue[row_min].SlotA_CH1 = sc.Min_X1.ToString("F1");
                                        _statisticsValue[row_min].SlotA_CH2 = sc.Min_Y1.ToString("F1");
                                        _statisticsValue[row_min].SlotA_CH3 = sc.Min_X2.ToString("F1");
                                        _statisticsValue[row_min].SlotA_CH4 = sc.Min_Y2.ToString("F1");
                                        _statisticsValue[row_min].SlotA_SUM16 = sc.MIN_SUM.ToString("F1");
                                        _statisticsValue[row_min].SlotA_SUM32 = sc.MIN_SUM.ToString("F1");
                                        _statisticsValue[row_max].SlotA_CH1 = sc.Max_X1.ToString("F1");
                                        _statisticsValue[row_max].SlotA_CH2 = sc.Max_Y1.ToString("F1");
                                        _statisticsValue[row_max].SlotA_CH3 = sc.Max_X2.ToString("F1");
                                        _statisticsValue[row_max].SlotA_CH4 = sc.Max_Y2.ToString("F1");
                                        _statisticsValue[row_max].SlotA_SUM16 = sc.MAX_SUM.ToString("F1");

                                        _statisticsValue[row_max].SlotA_SUM32 = sc.MAX_SUM.ToString("F1");
                                    }

                                    // The calibrated columns run after the raw columns on purpose.
                                    // The assignments below overwrite the averages in the shared
                                    // snapshot, and the raw cells must already hold the
                                    // uncalibrated text.
                                    if (uarttransferclass.is_efuse_enabled)
                                    {
                                        // The "SMOKE" tag selects the calibrated column set for
                                        // visibility, in place of the raw "ADPD" set.
                                        setSlotVisibility_Adpd(lst_CalibrationSelection_Adpd[i], col_SlotA_Calib, "SMOKE");
                                        // sc is assigned again here because the raw block above is
                                        // skipped when no raw channel is checked, which would
                                        // leave sc null for slot A. With efuse on, a null sc_A
                                        // makes the first average read below throw.
                                        sc = sc_A;
                                        // The calibration checkboxes come from the second list and
                                        // are independent of the raw selection. The calibrated
                                        // columns can therefore be filled for a slot whose raw
                                        // columns were not, and when none of these boxes is set,
                                        // the snapshot's averages stay as they are.
                                        if ((lst_CalibrationSelection_Adpd[i].CH1_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH2_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH3_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH4_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].SUM16_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].SUM32_IsChecked != false))
                                        {
                                            // A checked calibration channel divides its average by
                                            // the slot gain. An unchecked one adds the calibrated
                                            // offset instead. If gainCalc_A is 0, the division
                                            // gives infinity or NaN rather than throwing, because
                                            // these are doubles.
                                            if (lst_CalibrationSelection_Adpd[i].CH1_IsChecked != false)
                                            {
                                                // The source here is sc_A.Avg_X1, which is the same
                                                // field being assigned. Each pass therefore
                                                // recalibrates the current value of the snapshot.
                                                // Calling this twice with the same snapshot applies
                                                // the gain or offset twice.
                                                sc.Avg_X1 = sc_A.Avg_X1 / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                // For example, Avg_X1 = 2000 with gainCalc_A = 4
                                                // becomes 500 when CH1 is checked. With
                                                // chA1offset_calibrated = 15, it becomes 2015 when
                                                // CH1 is cleared.
                                                sc.Avg_X1 = sc_A.Avg_X1 + uarttransferclass.chA1offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH2_IsChecked != false)
                                            {
                                                // CH2 is calibrated into Avg_Y1, which matches the
                                                // CH2 column mapping of the raw rows, and its offset
                                                // is chA2offset_calibrated.
                                                sc.Avg_Y1 = sc_A.Avg_Y1 / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                sc.Avg_Y1 = sc_A.Avg_Y1 + uarttransferclass.chA2offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH3_IsChecked != false)
                                            {
                                                sc.Avg_X2 = sc_A.Avg_X2 / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                sc.Avg_X2 = sc_A.Avg_X2 + uarttransferclass.chA3offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH4_IsChecked != false)
                                            {
                                                sc.Avg_Y2 = sc_A.Avg_Y2 / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                sc.Avg_Y2 = sc_A.Avg_Y2 + uarttransferclass.chA4offset_calibrated;
                                            }

                                            // SUM16 and SUM32 write the same AVG_SUM field.
                                            // Whatever the SUM32 choice gives, it replaces the
                                            // SUM16 result.
                                            double rawSum_A = sc_A.AVG_SUM;
                                            // Both sum steps use the same gainCalc_A and the same
                                            // sumAoffset_calibrated. Only the checkbox chooses
                                            // between division and addition.
                                            if (lst_CalibrationSelection_Adpd[i].SUM16_IsChecked != false)
                                            {
                                                sc.AVG_SUM = sc_A.AVG_SUM / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                sc.AVG_SUM = sc_A.AVG_SUM + uarttransferclass.sumAoffset_calibrated;
                                            }

                                            // rawSum_A holds the sum from before the SUM16 step,
                                            // so this step starts from the uncalibrated value and
                                            // not from the SUM16 result. For example, with a raw
                                            // sum of 3000, gainCalc_A = 2 and an offset of 10,
                                            // SUM16 checked and SUM32 cleared leave AVG_SUM at
                                            // 3010, not 1500.
                                            if (lst_CalibrationSelection_Adpd[i].SUM32_IsChecked != false)
                                            {
                                                sc.AVG_SUM = rawSum_A / uarttransferclass.gainCalc_A;
                                            }
                                            else
                                            {
                                                sc.AVG_SUM = rawSum_A + uarttransferclass.sumAoffset_calibrated;
                                            }



                                            // The calibrated SNR pairs the rescaled mean with the
                                            // unscaled standard deviation, so dividing by a gain
                                            // above 1 lowers it. For example, a mean of 1000 and
                                            // an SD of 10 give 40 dB. With gainCalc_A = 2, the
                                            // mean becomes 500 and the SNR about 33.98 dB.
                                            sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                            sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                            sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                            sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                            sc.SNR_SUM = Calculate_SNR(sc.AVG_SUM, sc.SD_SUM);
                                            // These are the same labels as the raw columns,
                                            // written into the separate EFUSE columns of the grid
                                            // rows.
                                            _statisticsValue[row_channel].SlotA_EFUSECH1 = "CH1";
                                            _statisticsValue[row_channel].SlotA_EFUSECH2 = "CH2";
                                            _statisticsValue[row_channel].SlotA_EFUSECH3 = "CH3";
                                            _statisticsValue[row_channel].SlotA_EFUSECH4 = "CH4";
                                            _statisticsValue[row_channel].SlotA_EFUSESUM16 = "SUM16";
                                            _statisticsValue[row_channel].SlotA_EFUSESUM32 = "SUM32";
                                            // The calibrated mean row reads the averages just
                                            // rewritten above, using the same CH-to-field mapping
                                            // as the raw rows.
                                            _statisticsValue[row_mean].SlotA_EFUSECH1 = sc.Avg_X1.ToString("F1");
                                            _statisticsValue[row_mean].SlotA_EFUSECH2 = sc.Avg_Y1.ToString("F1");
                                            _statisticsValue[row_mean].SlotA_EFUSECH3 = sc.Avg_X2.ToString("F1");
                                            _statisticsValue[row_mean].SlotA_EFUSECH4 = sc.Avg_Y2.ToString("F1");
                                            _statisticsValue[row_mean].SlotA_EFUSESUM16 = sc.AVG_SUM.ToString("F1");
                                            _statisticsValue[row_mean].SlotA_EFUSESUM32 = sc.AVG_SUM.ToString("F1");
                                            // The SD fields are never rewritten by calibration.
                                            // When both column sets are filled, this row matches
                                            // the raw SD row number for number.
                                            _statisticsValue[row_sd].SlotA_EFUSECH1 = sc.SD_X1.ToString("F2");
                                            _statisticsValue[row_sd].SlotA_EFUSECH2 = sc.SD_Y1.ToString("F2");
                                            _statisticsValue[row_sd].SlotA_EFUSECH3 = sc.SD_X2.ToString("F2");
                                            _statisticsValue[row_sd].SlotA_EFUSECH4 = sc.SD_Y2.ToString("F2");
                                            _statisticsValue[row_sd].SlotA_EFUSESUM16 = sc.SD_SUM.ToString("F2");
                                            _statisticsValue[row_sd].SlotA_EFUSESUM32 = sc.SD_SUM.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSECH1 = sc.SNR_X1.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSECH2 = sc.SNR_Y1.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSECH3 = sc.SNR_X2.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSECH4 = sc.SNR_Y2.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSESUM16 = sc.SNR_SUM.ToString("F2");
                                            _statisticsValue[row_snr].SlotA_EFUSESUM32 = sc.SNR_SUM.ToString("F2");
                                            // Minimum and maximum are not recalibrated, so these
                                            // columns show the raw extremes next to the calibrated
                                            // means.
                                            _statisticsValue[row_min].SlotA_EFUSECH1 = sc.Min_X1.ToString("F1");
                                            _statisticsValue[row_min].SlotA_EFUSECH2 = sc.Min_Y1.ToString("F1");
                                            _statisticsValue[row_min].SlotA_EFUSECH3 = sc.Min_X2.ToString("F1");
                                            _statisticsValue[row_min].SlotA_EFUSECH4 = sc.Min_Y2.ToString("F1");
                                            _statisticsValue[row_min].SlotA_EFUSESUM16 = sc.MIN_SUM.ToString("F1");
                                            _statisticsValue[row_min].SlotA_EFUSESUM32 = sc.MIN_SUM.ToString("F1");
                                            _statisticsValue[row_max].SlotA_EFUSECH1 = sc.Max_X1.ToString("F1");
                                            _statisticsValue[row_max].SlotA_EFUSECH2 = sc.Max_Y1.ToString("F1");
                                            _statisticsValue[row_max].SlotA_EFUSECH3 = sc.Max_X2.ToString("F1");
                                            _statisticsValue[row_max].SlotA_EFUSECH4 = sc.Max_Y2.ToString("F1");
                                            _statisticsValue[row_max].SlotA_EFUSESUM16 = sc.MAX_SUM.ToString("F1");

                                            _statisticsValue[row_max].SlotA_EFUSESUM32 = sc.MAX_SUM.ToString("F1");
                                        }
                                    }
                                }
                                // Leaving case 0, sc still refers to sc_A, and sc_A may now hold
                                // calibrated averages instead of the ones it arrived with.
                                break;
                            case 1:
                                // Slot B's mode is tested on its own, so one slot can be off while
                                // the other is still filled in the same call.
                                if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                                {
                                    // Slot B mirrors slot A, using the B offsets, gainCalc_B and
                                    // the slot B columns.
                                    setSlotVisibility_Adpd(lst_SlotSelection_Adpd[i], col_SlotB_Adpd, "ADPD");
                                    if ((lst_SlotSelection_Adpd[i].CH1_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH2_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH3_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].CH4_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].SUM16_IsChecked != false)
                                        || (lst_SlotSelection_Adpd[i].SUM32_IsChecked != false))
                                    {
                                        // Writes through sc land in the caller's sc_B snapshot.
                                        sc = sc_B;
                                        if (sc != null)
                                        {
                                            if (uarttransferclass.SlotB_SD_Mean_Updated == false)
                                            {
                                                uarttransferclass.SlotB_SD_Mean_Updated = true;
                                            }
                                        }

                                        // As with slot A, sc_B is read here without a null test. A
                                        // null slot B snapshot throws and ends the call, but slot
                                        // A's cells have already been written by then.
                                        if (uarttransferclass.sboolstatsOffset == true)
                                        {
                                            NonOffsetValue_B = sc_B.Avg_X1;
                                        }
                                        else
                                        {
                                            NonOffsetValue_B = sc_B.Avg_X1 + uarttransferclass.chB1offset;
                                        }
                                        NonOffsetValue_B = sc.Avg_X1;
                                        sc.SNR_X1 = Calculate_SNR(NonOffsetValue_B, sc.SD_X1);
                                        sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                        sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                        sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                        sc.SNR_SUM = Calculate_SNR(sc.AVG_SUM, sc.SD_SUM);
                                        _statisticsValue[row_channel].SlotB_CH1 = "CH1";
                                        _statisticsValue[row_channel].SlotB_CH2 = "CH2";
                                        _statisticsValue[row_channel].SlotB_CH3 = "CH3";
                                        _statisticsValue[row_channel].SlotB_CH4 = "CH4";
                                        _statisticsValue[row_channel].SlotB_SUM16 = "SUM16";
                                        _statisticsValue[row_channel].SlotB_SUM32 = "SUM32";
                                        _statisticsValue[row_mean].SlotB_CH1 = sc.Avg_X1.ToString("F1");
                                        _statisticsValue[row_mean].SlotB_CH2 = sc.Avg_Y1.ToString("F1");
                                        _statisticsValue[row_mean].SlotB_CH3 = sc.Avg_X2.ToString("F1");
                                        _statisticsValue[row_mean].SlotB_CH4 = sc.Avg_Y2.ToString("F1");
                                        _statisticsValue[row_mean].SlotB_SUM16 = sc.AVG_SUM.ToString("F1");
                                        _statisticsValue[row_mean].SlotB_SUM32 = sc.AVG_SUM.ToString("F1");
                                        _statisticsValue[row_sd].SlotB_CH1 = sc.SD_X1.ToString("F2");
                                        _statisticsValue[row_sd].SlotB_CH2 = sc.SD_Y1.ToString("F2");
                                        _statisticsValue[row_sd].SlotB_CH3 = sc.SD_X2.ToString("F2");
                                        _statisticsValue[row_sd].SlotB_CH4 = sc.SD_Y2.ToString("F2");
                                        _statisticsValue[row_sd].SlotB_SUM16 = sc.SD_SUM.ToString("F2");
                                        _statisticsValue[row_sd].SlotB_SUM32 = sc.SD_SUM.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_CH1 = sc.SNR_X1.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_CH2 = sc.SNR_Y1.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_CH3 = sc.SNR_X2.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_CH4 = sc.SNR_Y2.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_SUM16 = sc.SNR_SUM.ToString("F2");
                                        _statisticsValue[row_snr].SlotB_SUM32 = sc.SNR_SUM.ToString("F2");
                                        _statisticsValue[row_min].SlotB_CH1 = sc.Min_X1.ToString("F1");
                                        _statisticsValue[row_min].SlotB_CH2 = sc.Min_Y1.ToString("F1");
                                        _statisticsValue[row_min].SlotB_CH3 = sc.Min_X2.ToString("F1");
                                        _statisticsValue[row_min].SlotB_CH4 = sc.Min_Y2.ToString("F1");
                                        _statisticsValue[row_min].SlotB_SUM16 = sc.MIN_SUM.ToString("F1");
                                        _statisticsValue[row_min].SlotB_SUM32 = sc.MIN_SUM.ToString("F1");
                                        _statisticsValue[row_max].SlotB_CH1 = sc.Max_X1.ToString("F1");
                                        _statisticsValue[row_max].SlotB_CH2 = sc.Max_Y1.ToString("F1");
                                        _statisticsValue[row_max].SlotB_CH3 = sc.Max_X2.ToString("F1");
                                        _statisticsValue[row_max].SlotB_CH4 = sc.Max_Y2.ToString("F1");
                                        _statisticsValue[row_max].SlotB_SUM16 = sc.MAX_SUM.ToString("F1");
                                        _statisticsValue[row_max].SlotB_SUM32 = sc.MAX_SUM.ToString("F1");
                                    }

                                    if (uarttransferclass.is_efuse_enabled)
                                    {
                                        setSlotVisibility_Adpd(lst_CalibrationSelection_Adpd[i], col_SlotB_Calib, "SMOKE");
                                        // Without this assignment, sc would still point to slot
                                        // A's snapshot when no raw channel of slot B is checked.
                                        // The assignments below, which read from sc_B, would then
                                        // write slot B's calibrated values into slot A's snapshot.
                                        sc = sc_B;
                                        if ((lst_CalibrationSelection_Adpd[i].CH1_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH2_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH3_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].CH4_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].SUM16_IsChecked != false)
                                        || (lst_CalibrationSelection_Adpd[i].SUM32_IsChecked != false))
                                        {
                                            if (lst_CalibrationSelection_Adpd[i].CH1_IsChecked != false)
                                            {
                                                // A zero gainCalc_B gives infinity or NaN here, just
                                                // as the slot A gain does.
                                                sc.Avg_X1 = sc_B.Avg_X1 / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                // For example, Avg_X1 = 1200 with
                                                // chB1offset_calibrated = -20 and CH1 cleared
                                                // becomes 1180.
                                                sc.Avg_X1 = sc_B.Avg_X1 + uarttransferclass.chB1offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH2_IsChecked != false)
                                            {
                                                sc.Avg_Y1 = sc_B.Avg_Y1 / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                sc.Avg_Y1 = sc_B.Avg_Y1 + uarttransferclass.chB2offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH3_IsChecked != false)
                                            {
                                                sc.Avg_X2 = sc_B.Avg_X2 / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                sc.Avg_X2 = sc_B.Avg_X2 + uarttransferclass.chB3offset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].CH4_IsChecked != false)
                                            {
                                                sc.Avg_Y2 = sc_B.Avg_Y2 / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                sc.Avg_Y2 = sc_B.Avg_Y2 + uarttransferclass.chB4offset_calibrated;
                                            }

                                            // As in slot A, rawSum_B keeps the sum from before
                                            // calibration, so the SUM32 step works from it, and
                                            // the SUM32 result replaces the SUM16 result.
                                            double rawSum_B = sc_B.AVG_SUM;
                                            if (lst_CalibrationSelection_Adpd[i].SUM16_IsChecked != false)
                                            {
                                                // For example, a raw sum of 3000 with gainCalc_B = 3
                                                // gives 1000 here. That value survives only if SUM32
                                                // is also checked, because SUM32 then recomputes the
                                                // same 1000 from rawSum_B.
                                                sc.AVG_SUM = sc_B.AVG_SUM / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                sc.AVG_SUM = sc_B.AVG_SUM + uarttransferclass.sumBoffset_calibrated;
                                            }

                                            if (lst_CalibrationSelection_Adpd[i].SUM32_IsChecked != false)
                                            {
                                                sc.AVG_SUM = rawSum_B / uarttransferclass.gainCalc_B;
                                            }
                                            else
                                            {
                                                sc.AVG_SUM = rawSum_B + uarttransferclass.sumBoffset_calibrated;
                                            }

                                            // As in slot A, the calibrated SNR here uses the
                                            // calibrated averages, including for CH1.
                                            sc.SNR_X1 = Calculate_SNR(sc.Avg_X1, sc.SD_X1);
                                            sc.SNR_X2 = Calculate_SNR(sc.Avg_X2, sc.SD_X2);
                                            sc.SNR_Y1 = Calculate_SNR(sc.Avg_Y1, sc.SD_Y1);
                                            sc.SNR_Y2 = Calculate_SNR(sc.Avg_Y2, sc.SD_Y2);
                                            sc.SNR_SUM = Calculate_SNR(sc.AVG_SUM, sc.SD_SUM);
                                            _statisticsValue[row_channel].SlotB_EFUSECH1 = "CH1";
                                            _statisticsValue[row_channel].SlotB_EFUSECH2 = "CH2";
                                            _statisticsValue[row_channel].SlotB_EFUSECH3 = "CH3";
                                            _statisticsValue[row_channel].SlotB_EFUSECH4 = "CH4";
                                            _statisticsValue[row_channel].SlotB_EFUSESUM16 = "SUM16";
                                            _statisticsValue[row_channel].SlotB_EFUSESUM32 = "SUM32";
                                            _statisticsValue[row_mean].SlotB_EFUSECH1 = sc.Avg_X1.ToString("F1");
                                            _statisticsValue[row_mean].SlotB_EFUSECH2 = sc.Avg_Y1.ToString("F1");
                                            _statisticsValue[row_mean].SlotB_EFUSECH3 = sc.Avg_X2.ToString("F1");
                                            _statisticsValue[row_mean].SlotB_EFUSECH4 = sc.Avg_Y2.ToString("F1");
                                            _statisticsValue[row_mean].SlotB_EFUSESUM16 = sc.AVG_SUM.ToString("F1");
                                            _statisticsValue[row_mean].SlotB_EFUSESUM32 = sc.AVG_SUM.ToString("F1");
                                            _statisticsValue[row_sd].SlotB_EFUSECH1 = sc.SD_X1.ToString("F2");
                                            _statisticsValue[row_sd].SlotB_EFUSECH2 = sc.SD_Y1.ToString("F2");
                                            _statisticsValue[row_sd].SlotB_EFUSECH3 = sc.SD_X2.ToString("F2");
                                            _statisticsValue[row_sd].SlotB_EFUSECH4 = sc.SD_Y2.ToString("F2");
                                            _statisticsValue[row_sd].SlotB_EFUSESUM16 = sc.SD_SUM.ToString("F2");
                                            _statisticsValue[row_sd].SlotB_EFUSESUM32 = sc.SD_SUM.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSECH1 = sc.SNR_X1.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSECH2 = sc.SNR_Y1.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSECH3 = sc.SNR_X2.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSECH4 = sc.SNR_Y2.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSESUM16 = sc.SNR_SUM.ToString("F2");
                                            _statisticsValue[row_snr].SlotB_EFUSESUM32 = sc.SNR_SUM.ToString("F2");
                                            _statisticsValue[row_min].SlotB_EFUSECH1 = sc.Min_X1.ToString("F1");
                                            _statisticsValue[row_min].SlotB_EFUSECH2 = sc.Min_Y1.ToString("F1");
                                            _statisticsValue[row_min].SlotB_EFUSECH3 = sc.Min_X2.ToString("F1");
                                            _statisticsValue[row_min].SlotB_EFUSECH4 = sc.Min_Y2.ToString("F1");
                                            _statisticsValue[row_min].SlotB_EFUSESUM16 = sc.MIN_SUM.ToString("F1");
                                            _statisticsValue[row_min].SlotB_EFUSESUM32 = sc.MIN_SUM.ToString("F1");
                                            _statisticsValue[row_max].SlotB_EFUSECH1 = sc.Max_X1.ToString("F1");
                                            _statisticsValue[row_max].SlotB_EFUSECH2 = sc.Max_Y1.ToString("F1");
                                            _statisticsValue[row_max].SlotB_EFUSECH3 = sc.Max_X2.ToString("F1");
                                            _statisticsValue[row_max].SlotB_EFUSECH4 = sc.Max_Y2.ToString("F1");
                                            _statisticsValue[row_max].SlotB_EFUSESUM16 = sc.MAX_SUM.ToString("F1");

                                            _statisticsValue[row_max].SlotB_EFUSESUM32 = sc.MAX_SUM.ToString("F1");
                                        }
                                    }
                                }
                                // The loop then ends, because i only takes 0 and 1, and control
                                // moves on to the grid property assignment.
                                break;
                        }

                    }
                    // The field is reassigned to the bound property so that the view gets a change
                    // notification for the whole grid after both slots are filled.
                    StatisticsValue = _statisticsValue;
                }

            }
            catch (Exception ex)
            {
                // Any failure is only written to the console. The caller never learns that an
                // update was dropped, and the grid may be left half-filled.
                Console.WriteLine("Exception in Update_SD_Mean_Adpd : " + ex.Message);
            }

        }

        /// <summary>
        /// Converts a mean and standard deviation into a signal-to-noise ratio in decibels, 20 *
        /// log10(Mean / StDev). For example, a mean of 1000 with a standard deviation of 10 gives a
        /// ratio of 100, which is 40 dB. A ratio of 1 gives 0 dB.
        /// </summary>
        public double Calculate_SNR(double Mean, double StDev)
        {
            // A zero StDev with a non-zero Mean gives an infinite ratio. A zero Mean gives a ratio
            // of 0, and then the logarithm below is negative infinity. Both cases reach the
            // infinity check.
            double SNR = Mean / StDev;
            // Math.Log returns NaN when the ratio is negative or NaN, for example 0/0 or a
            // negative mean. So NaN also comes straight out of this line without the check below.
            double SNRDB = 20 * Math.Log(SNR, 10);
            // Infinite results are turned into NaN, so the grid only ever shows one marker, "NaN",
            // for an undefined SNR, never "Infinity".
            if (double.IsInfinity(SNRDB))
            {
                SNRDB = double.NaN;
            }
            // Finite results, negative ones included, are returned unchanged. For example, a mean
            // of 5 with an SD of 10 is a ratio of 0.5, which gives about -6.02 dB.
            return SNRDB;
        }


        /// <summary>
        /// Formats a value to roughly six significant digits by choosing the number of decimals
        /// from its magnitude. For example, 12345.678 becomes "12345.68", 123.456789 becomes
        /// "123.4568", and 1234567.8 becomes "1234568".
        /// </summary>
        public string significant_digits(double value)
        {
            string ret = "";
            try
            {
                // Every value below 1, including zero and all negatives, goes to scientific
                // notation with up to five mantissa decimals. For example, 0.00123 becomes
                // "1.23E-3" and -5 becomes "-5E+0".
                if (value < 1)
                {
                    // Zero comes out as "0E+0" and 0.5 as "5E-1". The mantissa keeps at most five
                    // decimals, so 0.123456789 becomes "1.23457E-1".
                    ret = string.Format("{0:0.#####E+0}", value);
                }
                else if (value > 1000000)
                {
                    // Above one million, no decimals are kept. The integer digits alone already
                    // exceed six significant digits.
                    ret = value.ToString("F0");
                }
                else if (value > 100000)
                {
                    // ToString without a format provider uses the current culture, so the decimal
                    // separator in every branch may be a comma instead of a point.
                    ret = value.ToString("F1");
                    // The "#" placeholders drop trailing zeros, so 250000.0 is shown as "250000",
                    // not "250000.0".
                    ret = value.ToString("0.#");
                }
                else if (value > 10000)
                {
                    ret = value.ToString("F2");
                    // Between 10000 and 100000, at most two decimals remain, so 12345.6 is shown
                    // as "12345.6" and 50000 as "50000".
                    ret = value.ToString("0.##");
                }
                else if (value > 1000)
                {
                    ret = value.ToString("F3");
                    // For example, 1234.5678 becomes "1234.568", which is six significant digits.
                    ret = value.ToString("0.###");
                }
                else if (value > 100)
                {
                    ret = value.ToString("F4");
                    // Exactly 1000 fails the > 1000 test above and is formatted here, still as
                    // "1000". In the same way, exactly 100 falls to the next branch and shows as
                    // "100".
                    ret = value.ToString("0.####");
                }
                else if (value > 10)
                {
                    ret = value.ToString("F5");
                    // For example, 45.6789012 becomes "45.6789", because the fifth decimal rounds
                    // to 0 and the trailing zero is dropped.
                    ret = value.ToString("0.#####");
                }
                else if ((value > 1) & (value < 10))
                {
                    // The range excludes 1 and 10 themselves, so both fall through to the else
                    // branch and are shown as "1" and "10". The & operator evaluates both
                    // comparisons, which changes nothing here because neither has side effects.
                    ret = value.ToString("F5");
                    // For example, 3.14159265 becomes "3.14159", keeping six significant digits
                    // like the branch above.
                    ret = value.ToString("0.#####");
                }
                else
                {
                    // This branch also catches NaN, because every comparison with NaN is false.
                    // Its result is "NaN".
                    ret = value.ToString("F0");
                }
            }
            catch (Exception ex)
            {
                // Only the message is printed. The method does not rethrow, so callers get a
                // string back whether formatting succeeded or not.
                Console.WriteLine("Exception in significant_digits API : " + ex.Message);
            }
            // If formatting throws, the empty initial string is returned.
            return ret;
        }
    }
}
